using System;

namespace Clients.SailPlay.Extensions
{
    /// <summary>
    /// Folds a Guid into a non-negative int by its hash, so different Guids can give the same
    /// number.
    /// </summary>
    public static class GuidExtensions
    {
        public static int ToInt32(this Guid value)
        {
            return Math.Abs(value.GetHashCode());
        }
    }
}
