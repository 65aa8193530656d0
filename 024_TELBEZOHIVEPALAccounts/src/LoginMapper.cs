/*
 * Looks up the signed-in user's ID and display name through a silent sign-in with
 * AuthenticationTools, using the key and environment given to the constructor and returning a
 * fallback pair if that fails.
 */
using TELBEZO.Accounts.Shared.Models;
using TELBEZO.Authentication;
using TELBEZO.Authentication.Enumerations;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.HIVE.PAL.Accounts
{

    public class LoginMapper
    {

        private string _AuthKey = string.Empty;
        private string _Environment = string.Empty;


        // [][] CONSTRUCTORS [][] \\

        public LoginMapper(string authKey, string environment)
        {
            _AuthKey = authKey;
            _Environment = environment;
        }


        // [][] METHODS [][] \\

        /// <summary>
        /// Gets the user's ID and Display Name
        /// </summary> 
        public async Task<KeyValuePair<Guid, string>> GetUserId()
        {
            // Fallback pair returned when sign-in fails or throws, so callers can test for
            // Guid.Empty.
            KeyValuePair<Guid, string> result = new KeyValuePair<Guid, string>(Guid.Empty, "--");
            
            try
            {
                AuthenticationTools authTools;
                // The comparison is exact and case-sensitive, so any other value, such as
                // "development", selects Production.
                if (_Environment == "Development")
                {
                    authTools = new AuthenticationTools(_AuthKey, AuthenticationEnvironment.Development);
                }
                else
                {
                    authTools = new AuthenticationTools(_AuthKey, AuthenticationEnvironment.Production);
                }
     
                var authResults = await authTools.SignInAsync(AuthenticationMethod.Silent);

                if (authResults.Succeeded == true)
                {
                    // A LoggedInUser of another type throws InvalidCastException here, which the
                    // empty catch swallows, leaving the fallback pair.
                    TelbezoUser user = (TelbezoUser)authResults.LoggedInUser;
                    result = new KeyValuePair<Guid, string>(user.Id, user.DisplayName);
                }
            }
            catch
            { }

            return result;
        }
    }
}
