/*
 * Saves, loads, checks and deletes a single GameState file under the persistent data path, using
 * BinaryFormatter.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace Common
{
    public static class SaveLoadGame
    {
        private static string fileName = "/savedGame.sgs";
        /// <summary>
        /// Built once, when the class is first used; every method below reads this same path.
        /// </summary>
        private static string filePath = string.Format("{0}{1}", Application.persistentDataPath, fileName);

        public static void SaveGame(Logic.GameState state)
        {
            // A null state writes nothing and leaves any earlier save in place.
            if (state != null)
            {
                BinaryFormatter bf = new BinaryFormatter();
                // File.Create overwrites an existing save rather than appending to it.
                using (FileStream file = File.Create(filePath))
                {
                    bf.Serialize(file, state);
                }
            }
        }

        public static Logic.GameState LoadGame()
        {
            // Stays null when no save file exists, so callers must handle a null result.
            Logic.GameState state = null;
            if (File.Exists(filePath))
            {
                BinaryFormatter bf = new BinaryFormatter();
                using (FileStream file = File.Open(filePath, FileMode.Open))
                {
                    state = (Logic.GameState)bf.Deserialize(file);
                }
            }
            return state;
        }

        public static bool HasSavedGame()
        {
            return File.Exists(filePath);
        }

        public static void ClearGame()
        {
            File.Delete(filePath);
        }

    }

}
