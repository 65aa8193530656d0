/*
 * Carries the outcome of a sign-out as one mutable flag, and the parameterless constructor leaves
 * Succeeded at false, the default for bool.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
namespace TELBEZO.Authentication.Data.Data
{
    public class SignOutResult
    {
        private bool _succeeded;
        public bool Succeeded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _succeeded;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _succeeded = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SignOutResult()
        {
        }

        /// <summary>
        /// Use this constructor to set Succeeded directly when the outcome is known at creation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SignOutResult(bool succeeded)
        {
            Succeeded = succeeded;
        }
    }
}
