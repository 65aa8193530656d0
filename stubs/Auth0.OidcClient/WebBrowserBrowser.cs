// Stands in for the sign-in library's browser hosted in a WPF window (Auth0.OidcClient.WebBrowserBrowser).
// The plain sign-in stand-in needs no browser page, so this one only fetches the page it is sent to.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using IdentityModel.OidcClient.Browser;

namespace Auth0.OidcClient
{
    public class WebBrowserBrowser : IBrowser
    {
        private readonly Func<Window> _windowFactory;
        private readonly bool _shouldCloseWindow;

        public WebBrowserBrowser(Func<Window> windowFactory, bool shouldCloseWindow = true)
        {
            _windowFactory = windowFactory;
            _shouldCloseWindow = shouldCloseWindow;
        }

        public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var client = new HttpClient())
            {
                try
                {
                    var response = await client.GetAsync(options.StartUrl, cancellationToken);
                    return new BrowserResult
                    {
                        ResultType = response.IsSuccessStatusCode ? BrowserResultType.Success : BrowserResultType.HttpError,
                        Response = await response.Content.ReadAsStringAsync()
                    };
                }
                catch (HttpRequestException ex)
                {
                    return new BrowserResult { ResultType = BrowserResultType.HttpError, Error = ex.Message };
                }
            }
        }
    }
}
