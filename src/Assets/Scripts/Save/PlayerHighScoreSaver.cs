/*
 * Keeps a high-score list, sorted highest first, in a JSON file under the application data path.
 * SaveScore loads the stored list or starts an empty one, inserts the current GameManager score
 * under the given name at its ranked place, serializes the list with JsonUtility and overwrites
 * the file. HasWebServer returns false, so the local file branch is the one that runs.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.UI;

namespace Assets.Scripts.Save
{
    [System.Serializable]
    public class AllPlayerScore
    {
        public List<PlayerScore> allScore = new List<PlayerScore>();

        /// <summary>
        /// Inserts before the first entry with a strictly lower score, so the list stays highest
        /// first and a tie goes after the equal scores already stored. Example: with [50, 30], a
        /// new 30 passes both checks and is appended at index 2, while a new 40 is inserted at
        /// index 1.
        /// </summary>
        public void AddScore(PlayerScore newScore)
        {
            for (int i = 0; i < allScore.Count; i++)
            {
                if (allScore[i].score < newScore.score)
                {
                    allScore.Insert(i, newScore);
                    return;
                }
            }
            allScore.Add(newScore);
        }
    }

    [System.Serializable]
    public class PlayerScore
    {
        public string playerName;
        public int score;

        public PlayerScore(string _playerName, int _score)
        {
            playerName = _playerName;
            score = _score;
        }
    }

    public class PlayerHighScoreSaver
    {
        /// <summary>
        /// Computed once, when the class is first used.
        /// </summary>
        static string saveFileName = Application.dataPath + "Save.json";

        public static bool SaveScore(string _playerName)
        {
            if (!HasWebServer())
            {
                // Without a GameManager instance there is no score to record, so nothing is
                // written and false is returned.
                if (GameManager.instance == null)
                {
                    return false;
                }

                AllPlayerScore allPlayerScore = LoadScore();
                if (allPlayerScore == null)
                {
                    allPlayerScore = new AllPlayerScore();
                }
                allPlayerScore.AddScore(new PlayerScore(_playerName, GameManager.instance.score));

                string json = JsonUtility.ToJson(allPlayerScore);
                UpdateFile(json);
                return true;
            }

            return false;

        }

        public static AllPlayerScore LoadScore()
        {
            if (HasWebServer())
            {
            }
            else
            {
                // Reads the file text through GetFile and deserializes it into the score list.
                AllPlayerScore allPlayerScore = JsonUtility.FromJson<AllPlayerScore>(GetFile());
                if (allPlayerScore == null)
                {
                    return null;
                }
                else
                {
                    return allPlayerScore;
                }
            }
            return null;
        }

        static string GetFile()
        {
            if (File.Exists(saveFileName))
            {
                return File.ReadAllText(saveFileName);
            }
            else
            {
                // A missing file is created empty and its handle is disposed at once, so a later
                // WriteAllText can open it; the caller gets null.
                File.Create(saveFileName).Dispose();
                Debug.Log(Application.dataPath);
            }
            return null;
        }

        static bool UpdateFile(string newdata)
        {
            // Replaces the whole file content with the new JSON.
            File.WriteAllText(saveFileName, newdata);
            return true;
        }

        static bool HasWebServer()
        {
            return false;
        }

        static bool SendWebServerRequest()
        {
            return false;
        }
    }
}
