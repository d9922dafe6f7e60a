// Stand-in for Easy Mobile's GameServices (Google Play Games sign-in). This machine has no
// game-services account, so Init reports a failed sign-in and the game plays as a guest.
using System;

namespace EasyMobile
{
    public static class GameServices
    {
        private static bool initialized;

#pragma warning disable CS0067 // no account here, so no sign-in ever succeeds
        public static event Action UserLoginSucceeded;
#pragma warning restore CS0067
        public static event Action UserLoginFailed;

        public static void Init()
        {
            initialized = false;
            UserLoginFailed?.Invoke();
        }

        public static bool IsInitialized() => initialized;
    }
}
