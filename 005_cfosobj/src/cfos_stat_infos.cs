using System;
using System.Collections.Generic;

namespace cfos_obj
{
    /// <summary>
    /// Mirrors the connections the service is bound to. The service answers "spd?stat_infos" with
    /// a JSON array of stat_info objects.
    /// </summary>
    public class cfos_stat_infos : cfos
    {
        public List<stat_info> stat_infos = new List<stat_info>();

        public cfos_stat_infos()
        {
            refresh();
        }
        public void refresh()
        {
            cfos_webserver("spd?stat_infos");
            CheckResponse();
        }
        /// <summary>
        /// Each refresh holds only the connections of this reply. Without a readable reply (for
        /// example, the service is not running) the list is empty, so no connection counts as open.
        /// A new list is assigned rather than the old one refilled, so a caller still reading the
        /// previous list is not disturbed.
        /// </summary>
        protected void CheckResponse()
        {
            try
            {
                stat_infos = JsonDeserialize<List<stat_info>>(sResponseData);
            }
            catch (Exception e)
            {
                stat_infos = new List<stat_info>();
            }
        }
    }
}
