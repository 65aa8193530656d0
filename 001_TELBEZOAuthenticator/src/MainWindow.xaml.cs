/*
 * Runs one authentication command, chosen by command-line arguments, inside a hidden window and
 * writes the JSON result to a file. Once the window has rendered, the arguments are parsed and the
 * matching AuthenticationTools call is awaited. Its result is serialized with Newtonsoft.Json and
 * written out. The window then closes and the application shuts down, whether or not a step threw.
 */
namespace TELBEZO.Authenticator
{
    #region Using Directives

    using System;
    using System.Windows;
    using System.IO;
    using System.Security.Authentication;

    using TELBEZO.Authentication;
    using TELBEZO.Authentication.Data;
    using TELBEZO.Authentication.Data.Enumerations;
    using TELBEZO.Authentication.Enumerations;
    using TELBEZO.Authentication.Data.Data;

    using Newtonsoft.Json;

    #endregion

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Fields
        /// <summary>
        /// Raw command-line arguments, kept until OnContentRendered parses them, in this order:
        /// command, environment, output path, then an optional sign-in method.
        /// </summary>
        private readonly string[] _args;
        #endregion

        #region Constructors
        public MainWindow(string[] args)
        {
            this._args = args;

            // InitializeComponent runs before the assignments below, so these values override any
            // set in the XAML.
            this.InitializeComponent();

            // Move the window off-screen.
            this.Name = "WebAuthentication";
            this.Width = 0;
            this.Height = 0;
            this.WindowStyle = WindowStyle.None;
            this.ShowInTaskbar = false;
            this.ShowActivated = false;
            this.Left = -1000;
            this.Top = -1000;
            this.Topmost = false;
            this.Title = "Sign In";
        }
        #endregion

        #region Methods

        /// <summary>
        /// The work starts here rather than in the constructor, so the window has already been
        /// shown and rendered; being async void, nothing awaits it.
        /// </summary>
        protected override async void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);

            try
            {
                // Only three arguments are required; the fourth is checked later, and only for
                // sign-in.
                if (this._args.Length < 3)
                {
                    throw new AuthenticationException("TELBEZO Authenticator requires at least 3 arguments.");
                }

                // int.Parse throws on non-numeric text, and the cast accepts any integer,
                // including one that matches no enum member.
                AuthenticationCommand authCommand = (AuthenticationCommand)int.Parse(
                    this._args[0]);

                AuthenticationEnvironment authEnvironment = (AuthenticationEnvironment)int.Parse(
                    this._args[1]);

                string outputFilePath = this._args[2];

                string authenticationKey = "YOUR-AUTHENTICATION-KEY";

                AuthenticationTools authenticationTools = new AuthenticationTools(
                    authenticationKey,
                    authEnvironment);

                // Stays empty if the command matches none of the cases, so an empty file is
                // written.
                string serializedResult = string.Empty;

                switch (authCommand)
                {
                    case AuthenticationCommand.SignIn:

                        if (this._args.Length <= 3)
                        {
                            throw new AuthenticationException("The sign in method argument not specified to the TELBEZO Authenticator.");
                        }

                        AuthenticationMethod authMethod = (AuthenticationMethod)int.Parse(
                            this._args[3]);

                        AuthenticationResult authResult = await authenticationTools.SignInAsync(
                            authMethod);

                        serializedResult = JsonConvert.SerializeObject(
                            authResult);

                        break;

                    case AuthenticationCommand.SignOut:

                        bool signOutSucceeded = await authenticationTools.SignOutAsync();
                        SignOutResult signOutResult = new SignOutResult(signOutSucceeded);
                        serializedResult = JsonConvert.SerializeObject(signOutResult);
                        break;

                    case AuthenticationCommand.GetSignedInUser:

                        User user = await authenticationTools.GetCurrentlySignedInUserAsync();

                        serializedResult = JsonConvert.SerializeObject(
                            user);

                        break;
                };

                // Overwrites any existing file at the path, and is reached only if every step
                // above succeeded.
                File.WriteAllText(
                    outputFilePath,
                    serializedResult);
            }
            finally
            {
                // Runs even after an exception, so the process ends instead of leaving the hidden
                // window open; no output file is written in that case.
                this.Close();
                Application.Current.Shutdown();
            }
        }
        #endregion
    };
}
