/*
 * Tracks whether the player signed in through game services and supplies an ID for save data.
 * Start initializes GameServices, and the login success or failure events set the login type and
 * call GetID, which stores a user name in ManagerSaveLoad and returns either the platform user ID
 * or the device identifier.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


namespace EasyMobile
{
    public class ManagerGoogle : Singleton<ManagerGoogle>
    {

        /// <summary>
        /// Holds the enum's zero value until a login event handler sets it.
        /// </summary>
        private LoginType loginType; 

        public LoginType GetLoginType()
        {
            return loginType;
        }

        void Start()
        {
            GameServices.Init();
        }

        void OnEnable()
        {
            GameServices.UserLoginSucceeded += OnUserLoginSucceeded;
            GameServices.UserLoginFailed += OnUserLoginFailed;
        }

        void OnDisable()
        {
            GameServices.UserLoginSucceeded -= OnUserLoginSucceeded;
            GameServices.UserLoginFailed -= OnUserLoginFailed;
        }
        void OnUserLoginSucceeded()
        {
            loginType = LoginType.Google;
            GetID();
            Debug.Log("User logged in successfully.");
        }

        /// <summary>
        /// A failed login still calls GetID, so a name is stored either way.
        /// </summary>
        void OnUserLoginFailed()
        {
            loginType = LoginType.Guest;
            GetID();
        }

        /// <summary>
        /// The result depends only on GameServices.IsInitialized.
        /// </summary>
        public bool LogInGoogle()
        {
            bool localUserAuthenticated = GameServices.IsInitialized();
            return localUserAuthenticated;
        }

        /// <summary>
        /// The returned ID and the stored name come from different fields, so the stored value is
        /// the user name, not this ID.
        /// </summary>
        public string GetID()
        {
            if (LogInGoogle())
            {
                Singleton<ManagerSaveLoad>.Instance.SetUserID(Social.localUser.userName);
                return Social.localUser.id;
            }
            else
            {
                // The fixed placeholder name marks a save with no game-services login.
                Singleton<ManagerSaveLoad>.Instance.SetUserID("구글 미로그인");

                string id = SystemInfo.deviceUniqueIdentifier;
                return id;
            }
            
        }
    }
}
