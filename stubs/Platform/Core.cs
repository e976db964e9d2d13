// Stand-in for the platform sign-in service (Metaphysics.Utils.Core): a user is signed in only once the caller has
// signed that user in; no one is by default.
using System.Collections.Generic;

namespace Metaphysics.Utils
{
    public static class Core
    {
        static readonly HashSet<uint> _signedInUsers = new HashSet<uint>();

        public static bool IsUserSignedIn(uint userIndex)
        {
            return _signedInUsers.Contains(userIndex);
        }

        public static void SignIn(uint userIndex)
        {
            _signedInUsers.Add(userIndex);
        }

        public static void SignOut(uint userIndex)
        {
            _signedInUsers.Remove(userIndex);
        }
    }
}
