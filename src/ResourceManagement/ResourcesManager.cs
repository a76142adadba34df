using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace ResourceManagement
{
    /**
     * @brief Singleton class to load all the ressources in the Resources folder at the beginning of the game.
     * */
    public class ResourcesManager
    {
        private static ResourcesManager m_instance;

        /// <summary>
        /// Guards LoadEverything so a second run does not add duplicate keys, which Dictionary.Add
        /// would reject with an exception.
        /// </summary>
        public bool hasDoneLoading = false;

        private Dictionary<string, Object> Prefabs;
        private Dictionary<string, Sprite> Sprites;

        private ResourcesManager()
        {
            this.Prefabs = new Dictionary<string, Object>();
            this.Sprites = new Dictionary<string, Sprite>();
        }

        public static ResourcesManager Instance
        {
            get
            {
                if(m_instance == null)
                {
                    m_instance = new ResourcesManager();
                }
                return m_instance;
            }
        }

        /**
         * @brief Coroutine to load resources manually 
         * */
        public IEnumerator LoadEverything()
        {
            if(!this.hasDoneLoading)
            {
                // Load all the prefabs
                foreach (Object o in Resources.LoadAll("Prefabs"))
                {
                    this.Prefabs.Add(o.name, o);
                    yield return null;
                }

                // Load all the prefabs that count as sprites so they keep the reference to dynamic sprites
                foreach (Transform t in ((GameObject)this.Prefabs["ExtraSpriteLoader"]).transform)
                {
                    this.Sprites.Add(t.name, t.GetComponent<UnityEngine.UI.Image>().sprite);
                    yield return null;
                }
                this.hasDoneLoading = true;
            }
        }

        /**
        * @brief Loads the resource manually for debug scene only closer to what the game need. This function is used in case of null references whe accessing with the Resources.Load function would be done.
        * */
        public void LoadEverythingDebug()
        {
            // Load all the prefabs

            foreach (Object o in Resources.LoadAll("Prefabs"))
            {
                this.Prefabs.Add(o.name, o);
            }

            // Load all the prefabs that count as sprites so they keep the reference to dynamic sprites
            foreach (Transform t in ((GameObject)this.Prefabs["ExtraSpriteLoader"]).transform)
            {
                this.Sprites.Add(t.name, t.GetComponent<UnityEngine.UI.Image>().sprite);
            }
            this.hasDoneLoading = true;
        }

        /// <summary>
        /// Retruns the prefab with the given name. If no prefab is found, the method returns null. It is the responsability of the developer to do the verification.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public GameObject GetPrefabByName(string name)
        {
            // Dictionary indexing throws KeyNotFoundException for a missing name; null only comes
            // back when the entry is not a GameObject.
            return this.Prefabs[name] as GameObject;
        }

        /// <summary>
        /// Returns the sprite with the given name. If no sprite is found, the method returns null. It is the responsability of the developer to do the verification.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Sprite GetSpriteByName(string name)
        {
            // A missing name throws KeyNotFoundException rather than returning null.
            return this.Sprites[name];
        }
    }
}
