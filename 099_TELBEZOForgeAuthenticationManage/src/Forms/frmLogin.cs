/*
 * Runs the browser-based sign-in as a modal dialog. The login button starts an HttpListener on the
 * redirect URI, begins an asynchronous wait and opens the authorization URL. OnGetContext answers
 * each incoming request with a fixed page. When a request carries the code query parameter, it
 * exchanges the code for a token, stores it in loginToken and closes the dialog with OK. A request
 * without the code starts a new wait. Authenticator reads the result through GetLoginToken after
 * ShowDialog returns.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Threading;
using System.ComponentModel;
using System.Net;
using System.Text;
using System.Diagnostics;
using System;
using System.Runtime.CompilerServices;
using TELBEZO.Forge.Api.Authentication;
using TELBEZO.Forge.Client;
using TELBEZO.Forge.Model.Authentication;

namespace TELBEZO.Forge.AuthenticationManager.Forms
{
	public class frmLogin : Form
	{
		/// <summary>
		/// Carries the code and the form into the delegates that OnGetContext invokes.
		/// </summary>
		private sealed class LoginCallbackState
		{
			public string code;

			public frmLogin Form;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void ExchangeCodeForToken()
			{
				// Throws on a failed exchange; OnGetContext catches it, so the form stays open.
				ApiResponse<Bearer> apiResponse = new ThreeLeggedApi().GettokenWithHttpInfo(Authenticator.ClientId, Authenticator.ClientSecret, ObfuscatedStrings.Get(618), code, Authenticator.RedirectUri);
				Form.SetLoginToken(new Authenticator.Token
				{
					Access = apiResponse.Data.AccessToken,
					Refresh = apiResponse.Data.RefreshToken,
					Expiration = (DateTime.Now + TimeSpan.FromSeconds(apiResponse.Data.ExpiresIn.GetValueOrDefault()))
				});
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void CloseWithSuccess()
			{
				// Closes the listener first, so no wait is left pending and OnFormClosed finds
				// nothing to stop.
				Form.listener.Close();
				Form.DialogResult = DialogResult.OK;
				Form.Close();
			}
		}

		private HttpListener listener;

		private Authenticator.Token loginToken;

		private IContainer components;

		private Button btnLogin;

		private Button btnCancel;

		private Label lblMessage;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public frmLogin()
		{
			InitializeComponent();
			// Created here with its prefix but started only by the login button.
			listener = new HttpListener();
			listener.Prefixes.Add(Authenticator.RedirectUri);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Authenticator.Token GetLoginToken()
		{
			return loginToken;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetLoginToken(Authenticator.Token value)
		{
			loginToken = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGetContext(IAsyncResult o)
		{
			LoginCallbackState state = new LoginCallbackState();
			state.Form = this;
			// Runs on a thread-pool thread; after the listener is stopped or closed, EndGetContext
			// throws here and the callback ends.
			HttpListenerContext httpListenerContext;
			try
			{
				httpListenerContext = listener.EndGetContext(o);
			}
			catch (HttpListenerException)
			{
				return;
			}
			catch (ObjectDisposedException)
			{
				return;
			}
			// The page is sent before the code is read, so the browser gets it whether or not the
			// request has a code.
			HttpListenerResponse response = httpListenerContext.Response;
			string s = ObfuscatedStrings.Get(284);
			byte[] bytes = Encoding.UTF8.GetBytes(s);
			response.ContentLength64 = bytes.Length;
			response.OutputStream.Write(bytes, 0, bytes.Length);
			response.OutputStream.Close();
			HttpListenerRequest request = httpListenerContext.Request;
			state.code = request.QueryString.Get(ObfuscatedStrings.Get(390));
			if (state.code != null)
			{
				try
				{
					// If the exchange fails, the method returns without a new wait, so nothing
					// more is received until login is clicked again.
					Dispatcher.CurrentDispatcher.Invoke(new Action(state.ExchangeCodeForToken));
				}
				catch (Exception)
				{
					return;
				}
				// Invoke runs the close on the UI thread, which owns the form and its
				// DialogResult.
				Invoke(new Action(state.CloseWithSuccess));
			}
			else
			{
				// Any request without the code starts the wait again, so the listener keeps
				// waiting for the redirect.
				listener.BeginGetContext(OnGetContext, null);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnLogin_Click(object o, EventArgs a)
		{
			// Stopping first lets a repeated click restart the listener. The earlier pending wait
			// then ends through the exception path in OnGetContext.
			if (listener.IsListening)
			{
				listener.Stop();
			}
			listener.Start();
			listener.BeginGetContext(OnGetContext, null);
			// Asks for every Scope value and passes the same string that OnGetContext later reads
			// back as the query key. Process.Start opens the URL with the shell's default handler.
			Process.Start(new ThreeLeggedApi().Authorize(Authenticator.ClientId, ObfuscatedStrings.Get(390), Authenticator.RedirectUri, Enum.GetValues(typeof(Scope)) as Scope[], null, true));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCancel_Click(object o, EventArgs a)
		{
			base.DialogResult = DialogResult.Cancel;
			Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Cancel and the close box both end here; a listener still waiting is stopped, so
			// the prefix is freed and a later login can start it again.
			if (listener.IsListening)
			{
				listener.Stop();
			}
			base.OnFormClosed(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (disposing)
			{
				// Closing releases the listener's resources when the form is disposed.
				listener.Close();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmLogin));
			btnLogin = new Button();
			btnCancel = new Button();
			lblMessage = new Label();
			SuspendLayout();
			btnLogin.Location = new Point(49, 50);
			btnLogin.Margin = new Padding(2);
			btnLogin.Name = ObfuscatedStrings.Get(402);
			btnLogin.Size = new Size(112, 26);
			btnLogin.TabIndex = 0;
			btnLogin.Text = ObfuscatedStrings.Get(420);
			btnLogin.UseVisualStyleBackColor = true;
			btnLogin.Click += btnLogin_Click;
			btnCancel.Location = new Point(49, 81);
			btnCancel.Margin = new Padding(2);
			btnCancel.Name = ObfuscatedStrings.Get(434);
			btnCancel.Size = new Size(112, 26);
			btnCancel.TabIndex = 1;
			btnCancel.Text = ObfuscatedStrings.Get(452);
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += btnCancel_Click;
			lblMessage.AutoSize = true;
			lblMessage.Location = new Point(29, 20);
			lblMessage.Margin = new Padding(2, 0, 2, 0);
			lblMessage.Name = ObfuscatedStrings.Get(466);
			lblMessage.Size = new Size(145, 13);
			lblMessage.TabIndex = 2;
			lblMessage.Text = ObfuscatedStrings.Get(482);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(212, 124);
			base.Controls.Add(lblMessage);
			base.Controls.Add(btnCancel);
			base.Controls.Add(btnLogin);
			base.Icon = (Icon)componentResourceManager.GetObject(ObfuscatedStrings.Get(544));
			base.Margin = new Padding(2);
			base.Name = ObfuscatedStrings.Get(568);
			base.Text = ObfuscatedStrings.Get(588);
			ResumeLayout(performLayout: false);
			PerformLayout();
		}
	}
}
