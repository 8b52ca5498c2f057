namespace Clients.SailPlay.Enums
{
    /// <summary>
    /// A user's sex as the API's sex field gives it: 1 male, 2 female.
    /// </summary>
    public enum Gender
    {
        NotSpecified = 0,
        Male = 1,
        Female = 2
    }
}
