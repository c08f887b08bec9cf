/*
 * Extends WebClient so each HTTP request made through one instance carries a fixed user-agent
 * string and one shared cookie container. Cookies set by earlier responses therefore go out with
 * later requests.
 */
using System.Net;

namespace GalroNia
{
    public class CookieAwareWebClient: WebClient
    {
        /// <summary>
        /// The container lives as long as the client instance, so a new client starts with no
        /// cookies.
        /// </summary>
        private CookieContainer cookie = new CookieContainer();

        protected override WebRequest GetWebRequest(System.Uri address)
        {
            WebRequest request = base.GetWebRequest(address);

            // A request that is not HTTP is returned untouched.
            if (request is HttpWebRequest)
            {
                (request as HttpWebRequest).UserAgent = @"User-Agent: Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.4 (KHTML, like Gecko) Chrome/22.0.1229.96 Safari/537.4";
                (request as HttpWebRequest).CookieContainer = cookie;
            }

            return request;
        }
    }
}
