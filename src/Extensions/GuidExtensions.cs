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
            var hash = value.GetHashCode();
            // Math.Abs throws on int.MinValue, whose magnitude no int holds: that hash folds to int.MaxValue.
            return hash == int.MinValue ? int.MaxValue : Math.Abs(hash);
        }
    }
}
