// Stand-in for the SailPlay API v2 server, which can't be reached here. It answers the calls that
// LoginClient and DepartmentClient make, and no others, from departments, tag categories and tags
// held in memory.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

namespace SailPlayStub
{
    public class SailPlayStubServer : IDisposable
    {
        private class Department
        {
            public int Id;
            public string Key, Pin, Name;
        }

        private class Category
        {
            public int Id, DepartmentId;
            public string Name;
        }

        private class Tag
        {
            public int Id, CategoryId;
            public string Name;
            public DateTimeOffset CreateDate;
            public HashSet<int> Departments = new HashSet<int>();
        }

        private const string Partners = "api/v2/partners/departments/";

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _basePath;
        private readonly Dictionary<int, Department> _departments = new Dictionary<int, Department>();
        private readonly Dictionary<string, int> _tokens = new Dictionary<string, int>();
        private readonly Dictionary<int, Category> _categories = new Dictionary<int, Category>();
        private readonly Dictionary<int, Tag> _tags = new Dictionary<int, Tag>();
        private int _lastId;

        /// <param name="url">The prefix to listen on, e.g. http://127.0.0.1:5080/.</param>
        /// <param name="departments">Each as id:key:pin:name; every one can log in.</param>
        public SailPlayStubServer(string url, IEnumerable<string> departments)
        {
            _listener.Prefixes.Add(url);
            _basePath = new Uri(url).AbsolutePath;
            foreach (var department in departments)
            {
                var parts = department.Split(':', 4);
                var id = int.Parse(parts[0]);
                _departments[id] = new Department { Id = id, Key = parts[1], Pin = parts[2], Name = parts[3] };
            }
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose() => _listener.Close();

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return; // the listener was closed
                }
                // One thread answers every request in turn, so the state needs no lock.
                var json = JsonSerializer.Serialize(Answer(context.Request));
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(json));
                context.Response.Close();
            }
        }

        private static object Error(string message) => new { status = "error", message };

        private object Answer(HttpListenerRequest request)
        {
            var path = request.Url.AbsolutePath.Substring(_basePath.Length).TrimEnd('/');
            if (path == "api/v2/login")
            {
                var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
                if (!_departments.TryGetValue(IntOf(form, "store_department_id"), out var department)
                    || department.Key != form["store_department_key"] || department.Pin != form["pin_code"])
                {
                    return Error("Wrong store_department_id, store_department_key or pin_code");
                }
                var token = Guid.NewGuid().ToString("N");
                _tokens[token] = department.Id;
                return new { status = "ok", token };
            }

            var query = request.QueryString;
            if (!_tokens.TryGetValue(query["token"] ?? "", out var departmentId)
                || query["store_department_id"] != departmentId.ToString())
            {
                return Error("Invalid token for this store_department_id");
            }
            var name = query["name"];
            switch (path)
            {
                case Partners + "list":
                    return new { status = "ok", departments = _departments.Values.Select(d => new { id = d.Id, name = d.Name }) };
                case Partners + "tags/category/list":
                    return new { status = "ok", categories = _categories.Values.Where(c => c.DepartmentId == departmentId).Select(CategoryJson) };
                case Partners + "tags/list":
                    return new { status = "ok", tags = _tags.Values.Where(t => t.Departments.Contains(departmentId)).Select(TagJson) };
                case Partners + "tags/category/create":
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        return Error("name is required");
                    }
                    var category = new Category { Id = ++_lastId, DepartmentId = departmentId, Name = name };
                    _categories[category.Id] = category;
                    return new { status = "ok", category = CategoryJson(category) };
                }
                case Partners + "tags/create":
                {
                    var category = DepartmentsCategory(query, departmentId);
                    if (string.IsNullOrEmpty(name) || category == null)
                    {
                        return Error("name and a category_id of this department are required");
                    }
                    var tag = new Tag { Id = ++_lastId, CategoryId = category.Id, Name = name, CreateDate = DateTimeOffset.Now };
                    tag.Departments.Add(departmentId);
                    _tags[tag.Id] = tag;
                    return new { status = "ok", tag = TagJson(tag) };
                }
                case Partners + "tags/add":
                {
                    var target = IntOf(query, "department_id");
                    if (!_tags.TryGetValue(IntOf(query, "tag_id"), out var tag) || !_departments.ContainsKey(target))
                    {
                        return Error("Unknown tag_id or department_id");
                    }
                    tag.Departments.Add(target);
                    return new { status = "ok" };
                }
                case Partners + "tags/delete":
                    return _tags.Remove(IntOf(query, "tag_id")) ? new { status = "ok" } : Error("Unknown tag_id");
                case Partners + "tags/category/delete":
                {
                    var category = DepartmentsCategory(query, departmentId);
                    if (category == null || HoldsTags(category))
                    {
                        return Error("Unknown category_id, or the category still holds tags");
                    }
                    _categories.Remove(category.Id);
                    return new { status = "ok" };
                }
                default:
                    return Error("Unknown method");
            }
        }

        private static int IntOf(NameValueCollection values, string key) => int.TryParse(values[key], out var value) ? value : 0;

        private Category DepartmentsCategory(NameValueCollection query, int departmentId)
            => _categories.TryGetValue(IntOf(query, "category_id"), out var category) && category.DepartmentId == departmentId
                ? category
                : null;

        private bool HoldsTags(Category category) => _tags.Values.Any(t => t.CategoryId == category.Id);

        private object CategoryJson(Category category)
            => new { id = category.Id, name = category.Name, is_category = true, has_children = HoldsTags(category) };

        private static object TagJson(Tag tag)
            => new { id = tag.Id, name = tag.Name, parent_id = tag.CategoryId, is_category = false, create_date = tag.CreateDate };
    }
}
