/*
 * Runs LoginClient and DepartmentClient against a SailPlayStubServer started in-process on a free
 * loopback port with two departments. xUnit builds a new instance of this class for each test, so
 * each test gets its own server, with no categories or tags yet. Clients() builds a login client
 * and a department client over one shared cache, with the first department's credentials unless a
 * test passes others. The tests check statuses, returned ids and lists, refusals, transport
 * failures and one cached answer.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

using Clients.SailPlay.Clients;
using Clients.SailPlay.Models;

using LazyCache;
using LazyCache.Providers;

using Microsoft.Extensions.Caching.Memory;

using SailPlayStub;

using Serilog;

using Xunit;

namespace Clients.SailPlay.Tests
{
    /// <summary>
    /// The clients joined as a caller joins them, against the stand-in server on a free loopback port.
    /// </summary>
    public class ClientTests : IDisposable
    {
        /// <summary>
        /// Picked once per instance, so each test listens on its own port.
        /// </summary>
        private readonly string _url = LoopbackUrl();
        private readonly SailPlayStubServer _server;

        public ClientTests()
        {
            // Each entry is id:key:pin:name; 1001 matches the defaults of Clients() and 1002 is
            // the second department used by the add test.
            _server = new SailPlayStubServer(_url, new[] { "1001:key-1001:1234:Main", "1002:key-1002:5678:Outlet" });
            _server.Start();
        }

        public void Dispose() => _server.Dispose();

        private static string LoopbackUrl()
        {
            // Port 0 lets the system choose a free port; the probe is stopped so the listener can
            // then take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return $"http://127.0.0.1:{port}/";
        }

        private (LoginClient Login, DepartmentClient Department) Clients(string id = "1001", string key = "key-1001",
            string pin = "1234", string server = null)
        {
            // Passing server lets a test point the clients at a port where nothing listens.
            var config = new SailPlayConfig { Server = server ?? _url, StoreDepartmentId = id, StoreDepartmentKey = key, PinCode = pin };
            // A cache of its own: CachingService() shares one process-wide MemoryCache.
            var cache = new CachingService(new MemoryCacheProvider(new MemoryCache(new MemoryCacheOptions())));
            var logger = new LoggerConfiguration().CreateLogger();
            var loginClient = new LoginClient(config, logger, cache);
            // The department client shares the login client and the cache, so its requests carry
            // the token from that login.
            return (loginClient, new DepartmentClient(loginClient, config, logger, cache));
        }

        /// <summary>
        /// Ids arrive as strings, so they are parsed for the int-taking client methods.
        /// </summary>
        private static int CreateCategory(DepartmentClient department)
            => int.Parse(department.CreateTagsCategory("Drinks").Data.Category.Id);

        /// <summary>
        /// Each tag gets a new category of its own.
        /// </summary>
        private static int CreateTag(DepartmentClient department)
            => int.Parse(department.CreateTag("Tea", CreateCategory(department)).Data.Tag.Id);

        [Fact]
        public void LoginGivesToken()
        {
            var response = Clients().Login.Login();

            Assert.Equal("ok", response.Data.Status);
            Assert.False(string.IsNullOrEmpty(response.Data.Token));
        }

        [Fact]
        public void WrongPinIsRefusedAndSoAreDepartmentCalls()
        {
            var (login, department) = Clients(pin: "0000");

            var response = login.Login();

            Assert.Equal("error", response.Data.Status);
            Assert.Null(response.Data.Token);
            // With no token from the refused login, a department call is refused as well.
            Assert.Equal("error", department.GetDepartmentTags().Data.Status);
        }

        [Fact]
        public void GetDepartmentListsEveryDepartment()
        {
            var departments = Clients().Department.GetDepartment().Data.Departments;

            // The list holds every department the server was started with, not only the logged-in
            // one.
            Assert.Equal(new[] { "1001 Main", "1002 Outlet" }, departments.Select(d => $"{d.Id} {d.Name}"));
        }

        [Fact]
        public void CreatedCategoryIsListed()
        {
            var department = Clients().Department;

            var created = department.CreateTagsCategory("Drinks").Data;

            Assert.Equal("ok", created.Status);
            // Assert.Single holds because the server starts each test with no categories.
            var listed = Assert.Single(department.GetDepartmentTagsCategory().Data.Categories);
            Assert.Equal(created.Category.Id, listed.Id);
            Assert.Equal("Drinks", listed.Name);
        }

        [Fact]
        public void CategoryWithoutNameIsRefused()
        {
            Assert.Equal("error", Clients().Department.CreateTagsCategory(null).Data.Status);
        }

        [Fact]
        public void CreatedTagIsListedInItsCategory()
        {
            var department = Clients().Department;
            var categoryId = CreateCategory(department);

            var tag = department.CreateTag("Tea", categoryId).Data.Tag;

            // A tag's ParentId is its category's id as a string.
            Assert.Equal(categoryId.ToString(), tag.ParentId);
            var listed = Assert.Single(department.GetDepartmentTags().Data.Tags);
            Assert.Equal(tag.Id, listed.Id);
            Assert.Equal("Tea", listed.Name);
        }

        [Fact]
        public void TagIsAddedToOtherAndConfiguredDepartment()
        {
            var department = Clients().Department;
            var tagId = CreateTag(department);

            // 1002 names the other department explicitly; null means the configured 1001.
            Assert.Equal("ok", department.AddTagToDepartment(tagId, 1002).Data.Status);
            Assert.Equal("ok", department.AddTagToDepartment(tagId, null).Data.Status);

            // Logging in as 1002 and listing its tags shows that the add reached that department.
            var outlet = Clients("1002", "key-1002", "5678").Department;
            Assert.Equal(tagId.ToString(), Assert.Single(outlet.GetDepartmentTags().Data.Tags).Id);
        }

        [Fact]
        public void DeletedTagIsGone()
        {
            var department = Clients().Department;
            var categoryId = CreateCategory(department);
            var tagId = int.Parse(department.CreateTag("Tea", categoryId).Data.Tag.Id);
            // This first add of the tag to 1002 gives the identical call after the deletion
            // something to repeat.
            Assert.Equal("ok", department.AddTagToDepartment(tagId, 1002).Data.Status);

            Assert.Equal("ok", department.DeleteTag(tagId).Data.Status);
            Assert.Empty(department.GetDepartmentTags().Data.Tags);
            // The same calls again reach the server, not the cache.
            Assert.Equal("error", department.DeleteTag(tagId).Data.Status);
            Assert.Equal("error", department.AddTagToDepartment(tagId, 1002).Data.Status);
            // A new tag gets a new id; the deleted one is not reused.
            Assert.NotEqual(tagId.ToString(), department.CreateTag("Tea", categoryId).Data.Tag.Id);
        }

        [Fact]
        public void DeletedCategoryIsGone()
        {
            var department = Clients().Department;
            var categoryId = CreateCategory(department);

            Assert.Equal("ok", department.DeleteTagsCategory(categoryId).Data.Status);
            Assert.Empty(department.GetDepartmentTagsCategory().Data.Categories);
            // The same calls again reach the server, not the cache.
            Assert.Equal("error", department.DeleteTagsCategory(categoryId).Data.Status);
            // Likewise, a new category does not reuse the deleted category's id.
            Assert.NotEqual(categoryId, CreateCategory(department));
        }

        [Fact]
        public void SilentServerGivesErrorExceptionWithoutThrowing()
        {
            // A second free port has no listener, so every request fails at the connection.
            var (login, department) = Clients(server: LoopbackUrl());

            // The failure shows up in ErrorException on the response; no exception is thrown to
            // the caller.
            Assert.NotNull(login.Login().ErrorException);
            Assert.NotNull(department.GetDepartment().ErrorException);
        }

        [Fact]
        public void RepeatedListComesFromCache()
        {
            var department = Clients().Department;

            Assert.Empty(department.GetDepartmentTagsCategory().Data.Categories);
            CreateCategory(department);
            // The list is still empty although a category now exists, so this answer came from the
            // cache, not from the server.
            Assert.Empty(department.GetDepartmentTagsCategory().Data.Categories);
        }
    }
}
