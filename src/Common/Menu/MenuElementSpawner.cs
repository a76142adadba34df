using System;
using UnityEngine;
using UnityEngine.UI;
using ResourceManagement;
using Object = UnityEngine.Object;

namespace Common.Menu
{
    /// <summary>
    /// Builds the menus' shared elements from their prefabs.
    /// </summary>
    public static class MenuElementSpawner
    {
        /// <summary>
        /// A "ConfirmWindow" under parent showing message; its first button answers true, its
        /// second false.
        /// </summary>
        public static Transform CreateConfirmationWindow(Transform parent, string message, Action<bool> onChoice)
        {
            Transform window = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("ConfirmWindow")).transform;
            window.name = "ConfirmWindow";
            window.SetParent(parent, false);

            window.GetComponentInChildren<Text>().text = message;

            Button[] buttons = window.GetComponentsInChildren<Button>(true);
            buttons[0].onClick.AddListener(() => onChoice(true));
            buttons[1].onClick.AddListener(() => onChoice(false));
            return window;
        }
    }
}
