// A caller's part: logs a department in, then creates, adds, lists and deletes a tag category and its tags.
using System;
using System.Collections.Generic;
using System.Linq;

using Clients.SailPlay.Base;
using Clients.SailPlay.Clients;
using Clients.SailPlay.Models;

using LazyCache;

using Newtonsoft.Json;

using RestSharp;

using Serilog;

// Six arguments are the minimum: server, department id, key, PIN, a category name and at least one
// tag name; any further arguments are more tag names.
if (args.Length < 6)
{
    Console.Error.WriteLine("Usage: Example SERVER_URL DEPARTMENT_ID KEY PIN CATEGORY_NAME TAG_NAME [TAG_NAME ...]");
    return 1;
}

var config = new SailPlayConfig { Server = args[0], StoreDepartmentId = args[1], StoreDepartmentKey = args[2], PinCode = args[3] };
var cache = new CachingService();
var logger = new LoggerConfiguration().CreateLogger();
var loginClient = new LoginClient(config, logger, cache);
// The department client is handed the login client, whose Login answer supplies the token that the
// authenticator puts on each department request; both clients share one cache.
var departmentClient = new DepartmentClient(loginClient, config, logger, cache);

// A failed login ends the run with exit code 1, because every later call would go out without a
// token.
if (!Show("Login", loginClient.Login()))
{
    return 1;
}
// The department list is only printed; a failure here does not stop the run.
Show("Departments", departmentClient.GetDepartment());
var category = departmentClient.CreateTagsCategory(args[4]);
if (!Show($"Create category {args[4]}", category))
{
    return 1;
}
// Ids come back as strings and the client methods take ints, so they are parsed here; a
// non-numeric id would throw.
var categoryId = int.Parse(category.Data.Category.Id);
var tagIds = new List<int>();
foreach (var tagName in args.Skip(5))
{
    var tag = departmentClient.CreateTag(tagName, categoryId);
    // A tag whose creation failed is left out of tagIds, so it is neither added nor deleted later.
    if (Show($"Create tag {tagName}", tag))
    {
        tagIds.Add(int.Parse(tag.Data.Tag.Id));
    }
}
foreach (var tagId in tagIds)
{
    // A null department id asks for the department from the config.
    Show($"Add tag {tagId} to the department", departmentClient.AddTagToDepartment(tagId, null));
}
Show("Categories", departmentClient.GetDepartmentTagsCategory());
Show("Tags", departmentClient.GetDepartmentTags());
// Tags are deleted before their category, so the category is empty by the time its deletion is
// requested.
foreach (var tagId in tagIds)
{
    Show($"Delete tag {tagId}", departmentClient.DeleteTag(tagId));
}
Show($"Delete category {categoryId}", departmentClient.DeleteTagsCategory(categoryId));
return 0;

// Prints a step's answer (status, message and data), or why none came; true when its status is ok.
static bool Show<T>(string step, RestResponse<T> response) where T : BaseSailPlayResponceContent
{
    var settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
    // With no parsed body, ErrorMessage is printed instead, for example when the server does not
    // answer; null fields such as an absent message are left out of the JSON.
    Console.WriteLine($"{step}: {(response.Data != null ? JsonConvert.SerializeObject(response.Data, settings) : response.ErrorMessage)}");
    // Only an exact "ok" counts as success; null Data gives false.
    return response.Data?.Status == "ok";
}
