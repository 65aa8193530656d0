// Stands in for the company's sign-in service (OIDC token endpoint): a plain stand-in holding one
// account. It issues an unsigned JWT with the account's claims, refreshes tokens it issued, forgets
// them at sign-out, and refuses every sign-in ("access_denied") when started with "refuse": true.
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TELBEZO.Accounts.Shared;

namespace TELBEZO.Stubs.Services
{
    public class SignInService : ServiceHost
    {
        private readonly JObject _account;
        private readonly bool _refuse;
        private readonly int _expiresIn;
        private readonly HashSet<string> _refreshTokens = new HashSet<string>();

        /// <param name="data">{"account": {"id","email","name","orgId","orgName","orgType","roles","groupIds"}, "refuse": bool, "expiresIn": seconds}</param>
        public SignInService(JObject data)
        {
            _account = (JObject)data["account"];
            _refuse = (bool?)data["refuse"] ?? false;
            _expiresIn = (int?)data["expiresIn"] ?? 3600;
        }

        protected override ServiceReply Handle(ServiceRequest request)
        {
            if (request.Path == "oauth/token" && request.Method == "POST")
            {
                var form = request.Form;
                string grant = form["grant_type"];
                if (grant == "refresh_token")
                {
                    string old = form["refresh_token"];
                    lock (_refreshTokens)
                    {
                        if (old == null || !_refreshTokens.Remove(old))
                        {
                            return new ServiceReply { Status = 400, Body = new JObject { ["error"] = "invalid_grant" } };
                        }
                    }
                    return IssueTokens();
                }
                if (_refuse || _account == null)
                {
                    return new ServiceReply { Status = 403, Body = new JObject { ["error"] = "access_denied" } };
                }
                return IssueTokens();
            }
            if (request.Path == "v2/logout")
            {
                lock (_refreshTokens)
                {
                    _refreshTokens.Clear();
                }
                return ServiceReply.Ok();
            }
            return null;
        }

        private ServiceReply IssueTokens()
        {
            var claims = new JObject
            {
                [AccountsClaims.Name] = _account["name"],
                [AccountsClaims.UserId] = _account["id"],
                [AccountsClaims.Email] = _account["email"],
                [AccountsClaims.OrgId] = _account["orgId"],
                [AccountsClaims.OrgName] = _account["orgName"],
                [AccountsClaims.OrgType] = _account["orgType"] ?? 0,
                [AccountsClaims.Roles] = _account["roles"] ?? new JArray(),
                [AccountsClaims.GroupIds] = _account["groupIds"] ?? new JArray(),
                ["exp"] = DateTimeOffset.UtcNow.AddSeconds(_expiresIn).ToUnixTimeSeconds(),
                // Each token is unique, even two issued within the same second.
                ["jti"] = Guid.NewGuid().ToString("N")
            };
            string refresh = Guid.NewGuid().ToString("N");
            lock (_refreshTokens)
            {
                _refreshTokens.Add(refresh);
            }
            return ServiceReply.Ok(new JObject
            {
                ["access_token"] = Segment("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Segment(claims.ToString(Formatting.None)) + ".",
                ["refresh_token"] = refresh,
                ["token_type"] = "Bearer",
                ["expires_in"] = _expiresIn
            });
        }

        private static string Segment(string json)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }
    }
}
