/*
 * Keeps the player's settings and progress in one object that survives scene loads, reached
 * through the static holder. Awake keeps the first instance, loads saved data and destroys later
 * copies. Start sets up analytics, ads, Google Play Games sign-in and the language, resets the
 * fields to defaults, then loads again so saved values override them. Each setter changes a field
 * and rewrites the save file, and Load reads it back through a binder that accepts only
 * PlayerData.
 */
using UnityEngine;
using GooglePlayGames;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using SmartLocalization;
using UnityEngine.Advertisements;
using AppodealAds.Unity.Api;
using UnityEngine.Analytics;
using AppodealAds.Unity.Common;

public class DataHolder : MonoBehaviour
{
    public static DataHolder holder = null;                     // Static instance which allows it to be accessed by any other script.

    public string appKey = "YOUR_APPODEAL_APP_KEY";

    public int MaxScore;
    public bool IsPlayed;
    public int LastScore;
    public bool IsSoundTurn;
    public bool IsMusicTurn;
    public bool IsFirstTime;
    public bool IsTutorialPassed;
    public int countOfPlay;

    void Awake()                                                // Awake is always called before any Start functions
    {
        //Check if instance already exists
        if (holder == null)
        {
            //Sets this to not be destroyed when reloading scene
            DontDestroyOnLoad(gameObject);

            // Load runs before holder is assigned; with no file or a rejected file the fields keep
            // their current values.
            Load();

            holder = this;
        }

        //If instance already exists and it's not this:
        else if (holder != this)
        {
            // destroy. There can only be one. Sorry.
            Destroy(gameObject);
        }
    }


    // Use this for initialization
    void Start ()
    {
        Analytics.CustomEvent("StartGame");

        Advertisement.Initialize(Advertisement.gameId);

        Appodeal.disableLocationPermissionCheck();
        Appodeal.confirm(2);
        Appodeal.setNonSkippableVideoCallbacks(new VideoCallback());
        Appodeal.initialize(holder.appKey, 128);

        PlayGamesPlatform.Activate();
        PlayGamesPlatform.DebugLogEnabled = true;

        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("Auth done");
            }
            else
            {
                Debug.Log("Failed to auth");
            }
        });

        string lan = LanguageManager.Instance.GetSystemLanguageEnglishName();

        // A Russian system language selects ru and every other language falls back to en; Load
        // repeats this choice.
        if (lan == "Russian")
        {
            LanguageManager.Instance.ChangeLanguage("ru");
        }
        else
        {
            LanguageManager.Instance.ChangeLanguage("en");
        }

        // Defaults for a new player; the Load that follows replaces them when a readable save file
        // exists and keeps them otherwise.
        IsPlayed = false;
        MaxScore = 0;
        IsFirstTime = true;
        IsSoundTurn = true;
        IsMusicTurn = true;
        IsTutorialPassed = false;
        countOfPlay = 0;

        Load();

        holder = this;
    }

    public void TurnSound()
    {
        // Flips the flag and saves at once, so the setting persists.
        IsSoundTurn = IsSoundTurn ? false : true;
        Save();
    }

    public void TurnMusic()
    {
        IsMusicTurn = IsMusicTurn ? false : true;
        Save();
    }

    public void IncCountOfPlay()
    {
        ++countOfPlay;
        Save();
    }

    /// <summary>
    /// Always records LastScore, which Save does not write; only a strictly higher score updates
    /// MaxScore, saves and returns true, so a tie returns false.
    /// </summary>
    public bool setScore(int score)
    {
        LastScore = score;

        if (score > MaxScore)
        {
            MaxScore = score;
            Save();
            return true;
        }

        return false;
    }

    public void passTutorial()
    {
        IsTutorialPassed = true;
        Save();
    }

    public void SetFirstTime()
    {
        IsFirstTime = false;
        Save();
    }

    /// <summary>
    /// Writes all six PlayerData fields to data.dat in the persistent data path, opened with
    /// OpenOrCreate.
    /// </summary>
    void Save()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Open(Application.persistentDataPath + "/data.dat", FileMode.OpenOrCreate);

        PlayerData data = new PlayerData();

        data.Score = MaxScore;

        data.IsTutorialPassed = IsTutorialPassed;

        data.soundTurn = IsSoundTurn;

        data.IsFirstTime = IsFirstTime;
        data.CountOfPlay = countOfPlay;
        data.isMusicTurn = IsMusicTurn;

        bf.Serialize(file, data);
        file.Close();
    }

    void Load()
    {
        string lan = LanguageManager.Instance.GetSystemLanguageEnglishName();

        if (lan == "Russian")
        {
            LanguageManager.Instance.ChangeLanguage("ru");
        }
        else
        {
            LanguageManager.Instance.ChangeLanguage("en");
        }

        // Without a save file nothing changes.
        if (File.Exists(Application.persistentDataPath + "/data.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // The binder allows only PlayerData; any other type name in the file makes Deserialize
            // throw, and a file that can't be read keeps the defaults until the next Save.
            bf.Binder = new PlayerDataBinder();
            FileStream file = File.Open(Application.persistentDataPath + "/data.dat", FileMode.Open);
            PlayerData data;
            try
            {
                data = (PlayerData)bf.Deserialize(file);
            }
            catch (Exception e) when (e is SerializationException || e is InvalidCastException)
            {
                // Only these two exception types are handled here; others, such as I/O errors,
                // reach the caller.
                return;
            }
            finally
            {
                // Runs on both the normal and the early-return path, so the file is closed either
                // way.
                file.Close();
            }

            IsTutorialPassed = data.IsTutorialPassed;

            MaxScore = data.Score;

            countOfPlay = data.CountOfPlay;

            IsSoundTurn = data.soundTurn;

            IsFirstTime = data.IsFirstTime;

            IsMusicTurn = data.isMusicTurn;
        }

        
    }

    // Update is called once per frame
    void Update ()
    {

    }

    /// <summary>
    /// This field set is the on-disk record that Save writes and Load reads back.
    /// </summary>
    [Serializable]
    class PlayerData
    {
        public bool isMusicTurn;
        public bool IsTutorialPassed;
        public bool IsFirstTime;
        public int Score;
        public bool soundTurn;
        public int CountOfPlay;
    }

    /// <summary>
    /// Matches the full type name, which for this nested class is DataHolder+PlayerData, and
    /// ignores the assembly name.
    /// </summary>
    sealed class PlayerDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(PlayerData).FullName)
            {
                return typeof(PlayerData);
            }
            throw new SerializationException("Unexpected type in save data: " + typeName);
        }
    }
}
