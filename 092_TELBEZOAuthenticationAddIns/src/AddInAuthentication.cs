namespace TELBEZO.Authentication.AddIns {
    using System;
    using System.Diagnostics;
    using System.IO;
    using Newtonsoft.Json;
    using TELBEZO.Authentication.Shared;
    using TELBEZO.Authentication.Shared.Models;

    /// <summary>
    /// Signs an add-in in and out through the TELBEZO Authenticator program, which runs beside this
    /// assembly in its own process (its sign-in window needs its own UI thread) and writes its
    /// result as JSON to a file: arguments are the command, the environment, the output file and,
    /// for a sign-in, the method, each enum as its number.
    /// </summary>
    public class AddInAuthentication : IAddInAuthentication {
        private const string AuthenticatorFileName = "TELBEZO.Authenticator.exe";

        private readonly string _authenticationKey;
        private readonly AuthenticationEnvironment _environment;

        public AddInAuthentication(string authenticationKey, AuthenticationEnvironment environment) {
            _authenticationKey = authenticationKey;
            _environment = environment;
        }

        public AuthenticationResult SignIn(AuthenticationMethod authMethod) {
            string output = RunAuthenticator(AuthenticationCommand.SignIn, ((int)authMethod).ToString(), out string error);
            return output == null
                ? new AuthenticationResult(false, false, null, error)
                : JsonConvert.DeserializeObject<AuthenticationResult>(output);
        }

        public SignOutResult SignOut() {
            string output = RunAuthenticator(AuthenticationCommand.SignOut, null, out string error);
            return output == null ? new SignOutResult(false) : JsonConvert.DeserializeObject<SignOutResult>(output);
        }

        /// <summary>
        /// Null when nobody is signed in or the Authenticator gave no answer.
        /// </summary>
        public User GetSignedInUser() {
            string output = RunAuthenticator(AuthenticationCommand.GetSignedInUser, null, out string error);
            return output == null ? null : JsonConvert.DeserializeObject<User>(output);
        }

        /// <summary>
        /// Returns the text the Authenticator wrote, or null (with the reason in error) when it wrote nothing.
        /// </summary>
        private string RunAuthenticator(AuthenticationCommand command, string method, out string error) {
            string exePath = Path.Combine(Path.GetDirectoryName(typeof(AddInAuthentication).Assembly.Location), AuthenticatorFileName);
            string outputPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            string arguments = $"{(int)command} {(int)_environment} \"{outputPath}\"" + (method == null ? string.Empty : " " + method);
            try {
                using (Process process = Process.Start(new ProcessStartInfo(exePath, arguments) { UseShellExecute = false })) {
                    process.WaitForExit();
                }
                if (!File.Exists(outputPath)) {
                    error = "The TELBEZO Authenticator gave no result.";
                    return null;
                }
                error = null;
                return File.ReadAllText(outputPath);
            }
            catch (Exception ex) {
                error = "The TELBEZO Authenticator could not be run: " + ex.Message;
                return null;
            }
            finally {
                if (File.Exists(outputPath)) {
                    File.Delete(outputPath);
                }
            }
        }
    }
}
