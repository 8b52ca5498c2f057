using Clients.SailPlay.Base;

namespace Clients.SailPlay.ResponceContent
{
    /// <summary>
    /// The answer to adding a tag to a department: the status alone.
    /// </summary>
    public class DepartmentsTagsAddResponseContent : BaseSailPlayResponceContent
    {
    }
}
