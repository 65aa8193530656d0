using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;

namespace TELBEZO.ProjectSnapshotServiceClient
{
    /// <summary>
    /// A collection of connection related utilities shared by many parts of the ProjectSnapshotServiceClient.
    /// </summary>
    class ConnectionUtils
    {
        /// <summary>
        /// The last service address used to create a client.
        /// </summary>
        internal string lastServiceAddress = string.Empty;
        /// <summary>
        /// Return a new ProjectSnapshotServiceClient with the default timeouts.
        /// </summary>
        /// <param name="endpoint">The endpoint URI of the new ProjectSnapshotServiceClient instance to construct.</param>
        /// <param name="connTimeouts">Timeout information for the new client.</param>
        /// <returns>
        /// A new ProjectSnapshotServiceClient instance constructed with the provided endpoint URI.
        /// TCP or HTTP bindings are determined based on the supplied URI.
        /// </returns>
        internal ProjectSnapshotService.ProjectSnapshotServiceClient CreateClient(string endpoint, ConnectionTimeouts connTimeouts)
        {
            // Checked here because the fields of connTimeouts are read before the other overload
            // can validate anything.
            if (connTimeouts == null)
            {
                throw new System.ArgumentNullException("ConnectionTimeouts object was null.");
            }
            return CreateClient(endpoint, connTimeouts.OpenTimeoutInSeconds, connTimeouts.SendTimeoutInSeconds, connTimeouts.ReceiveTimeoutInSeconds, connTimeouts.CloseTimeoutInSeconds);
        }
        /// <summary>
        /// Return a new ProjectSnapshotServiceClient client with the specified timeouts.
        /// </summary>
        /// <param name="endpoint">The endpoint URI of the new ProjectSnapshotServiceClient instance to construct.</param>
        /// <param name="openTimeoutInSeconds">The Open timeout property in seconds.</param>
        /// <param name="sendTimeoutInSeconds">The Send timeout property in seconds.</param>
        /// <param name="receiveTimeoutInSeconds">the Receive timeout property in seconds.</param>
        /// <param name="closeTimeoutInSeconds">The Close timeout property in seconds.</param>
        /// <returns>
        /// A new ProjectSnapshotServiceClient instance constructed with the provided endpoint URI.
        /// TCP or HTTP bindings are determined based on the supplied URI.
        /// </returns>
        internal ProjectSnapshotService.ProjectSnapshotServiceClient CreateClient(string endpoint, int openTimeoutInSeconds, int sendTimeoutInSeconds, int receiveTimeoutInSeconds, int closeTimeoutInSeconds)
        {
            // Null, empty and whitespace endpoints are rejected before lastServiceAddress is
            // touched.
            if (string.IsNullOrWhiteSpace(endpoint))
            {
                throw new ArgumentNullException("endpoint");
            }

            // Recorded before the scheme is checked, so an endpoint that is then rejected as
            // unrecognized is still remembered.
            lastServiceAddress = endpoint;
            //If it starts with http, use BasicHttpBinding
            if(endpoint.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                return GetNewWebHTTPClient(endpoint, openTimeoutInSeconds, sendTimeoutInSeconds, receiveTimeoutInSeconds, closeTimeoutInSeconds);
            }
            //If it starts with net.tcp, use NetTcpBinding
            else if (endpoint.StartsWith("net.tcp", StringComparison.OrdinalIgnoreCase))
            {
                // Checked only after the http test. An address must begin with one of these two
                // prefixes, or the call throws.
                return GetNewWebTCPClient(endpoint, openTimeoutInSeconds, sendTimeoutInSeconds, receiveTimeoutInSeconds, closeTimeoutInSeconds);
            }
            else
            {
                throw new Exception("Could not determine TCP vs ST protocol from the supplied URI: " + endpoint);
            }
        }
        /// <summary>
        /// Return a new ProjectSnapshotServiceClient client with the HTTP binding and the specified timeouts.
        /// </summary>
        /// <param name="endpoint">The endpoint URI of the new ProjectSnapshotServiceClient instance to construct.</param>
        /// <param name="openTimeoutInSeconds">The Open timeout property in seconds.</param>
        /// <param name="sendTimeoutInSeconds">The Send timeout property in seconds.</param>
        /// <param name="receiveTimeoutInSeconds">The Receive timeout property in seconds.</param>
        /// <param name="closeTimeoutInSeconds">The Close timeout property in seconds.</param>
        /// <returns>A new ProjectSnapshotServiceClient instance constructed with the provided endpoint URI.</returns>
        private ProjectSnapshotService.ProjectSnapshotServiceClient GetNewWebHTTPClient(string endpoint, int openTimeoutInSeconds, int sendTimeoutInSeconds, int receiveTimeoutInSeconds, int closeTimeoutInSeconds)
        {
            if (string.IsNullOrWhiteSpace(endpoint))
            {
                throw new ArgumentNullException("endpoint");
            }

            //Specify the basicHttp binding.
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
            //Specify the timeout properties.
            basicHttpBinding.OpenTimeout = TimeSpan.FromSeconds(openTimeoutInSeconds);
            // TimeSpan.FromSeconds accepts zero, but WCF rejects negative timeouts when the
            // property is set.
            basicHttpBinding.SendTimeout = TimeSpan.FromSeconds(sendTimeoutInSeconds);
            basicHttpBinding.ReceiveTimeout = TimeSpan.FromSeconds(receiveTimeoutInSeconds);
            basicHttpBinding.CloseTimeout = TimeSpan.FromSeconds(closeTimeoutInSeconds);

            // Plain transport settings: no cookies, the default system proxy, and UTF-8 text
            // messages.
            basicHttpBinding.AllowCookies = false;
            basicHttpBinding.BypassProxyOnLocal = false;
            basicHttpBinding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            basicHttpBinding.MessageEncoding = WSMessageEncoding.Text;
            basicHttpBinding.TextEncoding = Encoding.UTF8;
            basicHttpBinding.TransferMode = TransferMode.Buffered;
            basicHttpBinding.UseDefaultWebProxy = true;
            // Raised to the maximum so that large snapshot messages are not refused by the much
            // smaller default quota.
            basicHttpBinding.MaxReceivedMessageSize = int.MaxValue;
            basicHttpBinding.MaxBufferPoolSize = int.MaxValue;
            // With Buffered transfer, WCF requires MaxBufferSize to equal MaxReceivedMessageSize,
            // so the two must change together.
            basicHttpBinding.MaxBufferSize = int.MaxValue; //Can't be larger than int max.

            //Specify the endpoint.
            EndpointAddress endpointAddress = new EndpointAddress(endpoint);

            //Create the client with the specified binding and endpoint.
            return new ProjectSnapshotService.ProjectSnapshotServiceClient(basicHttpBinding, endpointAddress);
            
        }
        /// <summary>
        /// Return a new ProjectSnapshotServiceClient client with the TCP binding and the specified timeouts.
        /// </summary>
        /// <param name="endpoint">The endpoint URI of the new ProjectSnapshotServiceClient instance to construct.</param>
        /// <param name="openTimeoutInSeconds">The Open timeout property in seconds.</param>
        /// <param name="sendTimeoutInSeconds">The Send timeout property in seconds.</param>
        /// <param name="receiveTimeoutInSeconds">The Receive timeout property in seconds.</param>
        /// <param name="closeTimeoutInSeconds">The Close timeout property in seconds.</param>
        /// <returns>A new ProjectSnapshotServiceClient instance constructed with the provided endpoint URI.</returns>
        private ProjectSnapshotService.ProjectSnapshotServiceClient GetNewWebTCPClient(string endpoint, int openTimeoutInSeconds, int sendTimeoutInSeconds, int receiveTimeoutInSeconds, int closeTimeoutInSeconds)
        {
            // Repeats the endpoint check because this method builds its own EndpointAddress, which
            // would throw on a bad URI anyway.
            if (string.IsNullOrWhiteSpace(endpoint))
            {
                throw new ArgumentNullException("endpoint");
            }

            //Specify the TCP binding.
            NetTcpBinding netTcpBinding = new NetTcpBinding();
            //Specify the timeout properties.
            netTcpBinding.OpenTimeout = TimeSpan.FromSeconds(openTimeoutInSeconds);
            // Interpreted the same way as in the HTTP binding, so one ConnectionTimeouts instance
            // applies to either transport.
            netTcpBinding.SendTimeout = TimeSpan.FromSeconds(sendTimeoutInSeconds);
            netTcpBinding.ReceiveTimeout = TimeSpan.FromSeconds(receiveTimeoutInSeconds);
            netTcpBinding.CloseTimeout = TimeSpan.FromSeconds(closeTimeoutInSeconds);

            // Security is left at the NetTcpBinding default. Both client and server must agree on
            // it.
            netTcpBinding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            netTcpBinding.TransferMode = TransferMode.Buffered;
            // Raised to the maximum so that large snapshot messages are not refused by the default
            // quota.
            netTcpBinding.MaxReceivedMessageSize = int.MaxValue;
            netTcpBinding.MaxBufferPoolSize = int.MaxValue;
            // Must equal MaxReceivedMessageSize while TransferMode is Buffered, as in the HTTP
            // binding.
            netTcpBinding.MaxBufferSize = int.MaxValue; //Can't be larger than int max.

            //Specify the endpoint.
            EndpointAddress endpointAddress = new EndpointAddress(endpoint);

            //Create the client with the specified binding and endpoint.
            return new ProjectSnapshotService.ProjectSnapshotServiceClient(netTcpBinding, endpointAddress);
        }
    }
}
