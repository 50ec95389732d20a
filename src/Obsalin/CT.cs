/*
 * The English texts of the forms, one shared instance.
 */
using Sunny.UI;

namespace Obsalin
{
    /// <summary>
    /// Holds the English captions for the settings and working forms as public fields.
    /// BaseConfig&lt;CT&gt; gives one shared instance through CT.Current, which FrmBilwebSe reads
    /// for its Options button text.
    /// </summary>
    public class CT : BaseConfig<CT>
    {
        public string Options = "Options";
        public string Filters = "Filters";
        public string Login = "Login";
        public string Username = "Username";
        public string Password = "Password";
        public string IsSaveOnlyHasPhone = "Save only leads with a phone";
        public string Interval = "Interval";
        public string GetList = "Get list";
        public string GetDetail = "Get detail";
        public string NextPage = "Next page";
        public string Seconds = "seconds";
        /// <summary>
        /// The | named in this caption is the separator that Start splits FilterUrls on.
        /// </summary>
        public string FilterBlockedUrls = "Blocked URLs, separated by |";
        public string ResetDefault = "Reset default";
        public string PhoneInitial = "Phone initial";
    }
}
