using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Firebase.DynamicLinks;

namespace WildWestSaga.Profile
{
    /// <summary>
    /// Builds the invite links: the deep link carries the parameters as its query. Plain C#
    /// singleton, created on the first access to Instance.
    /// </summary>
    public class DeepLinksHandler
    {
        #region Variables
        /// <summary>
        /// Set only by Instance, on its first access.
        /// </summary>
        private static DeepLinksHandler instance;

        public const string DEEP_LINK_BASE = "https://wildwestsaga.example.com/invite";
        public const string DOMAIN_URI_PREFIX = "https://wildwestsaga.example.com/link";
        #endregion Variables

        #region Properties
        public static DeepLinksHandler Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DeepLinksHandler();
                }
                return instance;
            }
        }
        #endregion Properties

        #region PublicMethods
        public Uri CreateAndDisplayLongLink(Dictionary<string, string> parameters)
        {
            // Built on the device from the components, with no request to the Dynamic Links
            // service.
            return getComponents(parameters).LongDynamicLink;
        }

        public Task<ShortDynamicLink> CreateAndDisplayShortLinkAsync(Dictionary<string, string> parameters)
        {
            // The task finishes when the service answers; failures come back through the task.
            return DynamicLinks.GetShortLinkAsync(getComponents(parameters));
        }
        #endregion PublicMethods

        #region PrivateMethods
        private DynamicLinkComponents getComponents(Dictionary<string, string> parameters)
        {
            List<string> query = new List<string>();
            foreach (KeyValuePair<string, string> parameter in parameters)
            {
                // Both sides are escaped, so "&", "=" or spaces stay inside one parameter: {"uid":
                // "a b"} gives "uid=a%20b". A null key or value throws.
                query.Add(Uri.EscapeDataString(parameter.Key) + "=" + Uri.EscapeDataString(parameter.Value));
            }
            // Parameters follow the dictionary's enumeration order; an empty dictionary leaves a
            // bare "?" on the base.
            return new DynamicLinkComponents(new Uri(DEEP_LINK_BASE + "?" + string.Join("&", query)), DOMAIN_URI_PREFIX);
        }
        #endregion PrivateMethods
    }
}
