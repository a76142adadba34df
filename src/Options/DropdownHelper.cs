using System.Collections.Generic;
using UnityEngine;

namespace Options
{
    /**
     * @brief Helper class for the Dropdown Language menu. It contains a list of ids that pretains to the options strings as well.
     */
    public class DropdownHelper : MonoBehaviour
    {
        private List<string> optionsIds = new List<string>();

        /// <summary>
        /// Ids are kept parallel to the dropdown options, index for index.
        /// </summary>
        public List<string> GetIds()
        {
            return this.optionsIds;
        }

        public void SetIds(List<string> ids)
        {
            // The list is stored by reference, not copied.
            this.optionsIds = ids;
        }

        public void AddId(string id)
        {
            this.optionsIds.Add(id);
        }
    }
}
