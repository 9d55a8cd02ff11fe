/*
 * Mirrors tool presence in the UI with one Toggle per tool. Add and Remove look up the toggle for
 * an id and turn it on or off; an id with no case in GetToggleForId, or whose toggle field is
 * unassigned, yields null and is ignored.
 */
using UnityEngine;
using UnityEngine.UI;


namespace WorkbenchApi.TestApp
{
    public class ToolTray : MonoBehaviour
    {
        public Toggle toggleDrill;
        public Toggle toggleStraightScrewdriver;
        public Toggle toggleHammer;
        public Toggle toggleLevel;
        public Toggle toggleTapeMeasurer;
        public Toggle togglePhillipsScrewdriver;
        public Toggle togglePliers;
        public Toggle toggleSocketWrench;
        public Toggle toggleWrench;


        public void Add(Core.ToolId pId)
        {
            Toggle ltoggle = GetToggleForId(pId);

            // Setting isOn through the property also raises the Toggle's onValueChanged when the
            // value changes.
            if (ltoggle != null) ltoggle.isOn = true;
        }

        public void Remove(Core.ToolId pId)
        {
            Toggle ltoggle = GetToggleForId(pId);

            if (ltoggle != null) ltoggle.isOn = false;
        }

        /// <summary>
        /// Maps each of nine ToolId values to its public toggle field; any other id falls through
        /// to default and returns null.
        /// </summary>
        private Toggle GetToggleForId(Core.ToolId pId)
        {
            Toggle ltoggle = null;

            switch (pId)
            {
                case Core.ToolId.Drill:
                    ltoggle = toggleDrill;
                    break;
                case Core.ToolId.Hammer:
                    ltoggle = toggleHammer;
                    break;
                case Core.ToolId.Level:
                    ltoggle = toggleLevel;
                    break;
                case Core.ToolId.PhillipsScrewdriver:
                    ltoggle = togglePhillipsScrewdriver;
                    break;
                case Core.ToolId.Pliers:
                    ltoggle = togglePliers;
                    break;
                case Core.ToolId.SocketWrench:
                    ltoggle = toggleSocketWrench;
                    break;
                case Core.ToolId.StraightScrewdriver:
                    ltoggle = toggleStraightScrewdriver;
                    break;
                case Core.ToolId.TapeMeasurer:
                    ltoggle = toggleTapeMeasurer;
                    break;
                case Core.ToolId.Wrench:
                    ltoggle = toggleWrench;
                    break;
                default:
                    break;
            }

            return ltoggle;
        }
    }
}
