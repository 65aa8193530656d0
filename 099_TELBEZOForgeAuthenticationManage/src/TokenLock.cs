/*
 * Makes token retrieval wait on other holders of a named system mutex. The constructor waits up to
 * five seconds for the mutex and then fetches the token through Authenticator.GetAccessToken.
 * Dispose releases the mutex only if it was acquired.
 */
using System;
using System.Threading;
using System.Runtime.CompilerServices;

namespace TELBEZO.Forge.AuthenticationManager
{
	public class TokenLock : IDisposable
	{
		internal static readonly string MutexName;

		private Mutex mutex;

		private bool ownsMutex;

		private string token;

		public string Token
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return token;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				token = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TokenLock(bool showUI, bool forceLogin)
		{
			mutex = new Mutex(false, MutexName);
			// On timeout, retrieval still proceeds without the lock; ownsMutex stays false, so
			// Dispose does not release a mutex it never held.
			ownsMutex = mutex.WaitOne(TimeSpan.FromSeconds(5.0));
			Token = Authenticator.GetAccessToken(showUI, forceLogin);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			if (ownsMutex)
			{
				mutex.ReleaseMutex();
				ownsMutex = false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static TokenLock()
		{
			MutexName = ObfuscatedStrings.Get(242);
		}
	}
}
