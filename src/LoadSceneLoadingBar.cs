/*
 * Runs a one-time migration of saved reward data on a loading screen, then starts loading the main
 * scene in the background. UpdateFiles reads the version stored in PlayerPrefs before Start
 * overwrites it, so the migration sees the old value; a fresh install reads the default 0. The
 * migration rebuilds the sticker and gift lists from the streaming-assets JSON, carrying over each
 * item's unlocked flag from the persisted binary file by matching ids.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using RENBEVIO.ABC.Profile;
public class LoadSceneLoadingBar : MonoBehaviour
{
    public RectTransform progressBar;
    AsyncOperation async;
    // Start is called before the first frame update
    void Start()
    {
        UpdateFiles();
        PlayerPrefs.SetInt("GameVersion", 320);
        async = SceneManager.LoadSceneAsync(SceneDelegates.MAIN_SCENE);
    }
    void UpdateFiles()
    {
        int version = PlayerPrefs.GetInt("GameVersion", 0);
        // Only stored versions below 309 migrate, so once Start has written 320 later launches
        // skip it.
        if (version < 309) { UpdateFiles_308_309(); }
    }
    void UpdateFiles_308_309()
    {
        LogToGUI.Log("Update::Update_308_309::Updating reward files.");
        string pathPersistent = Application.persistentDataPath + NSReward.Constants.stickers;
        try
        {
            // Nothing is rewritten unless LoadList reports that a persisted list was read.
            if (BinaryUtils.LoadList(pathPersistent, out SSticker[] array))
            {

                List<SSticker> persistentStore = new List<SSticker>();
                persistentStore.AddRange(array);

                List<SSticker> store = new List<SSticker>();
                JSONUtils.LoadList(Application.streamingAssetsPath + NSReward.Constants.stickersStreaming, ref store);

                // Each matched persisted entry is removed so it is used only once. Example: JSON
                // ids 1, 2, 3 with persisted 2 (unlocked) and 3 (locked) give 2 unlocked, 3
                // locked, and 1 with its JSON value. Persisted ids absent from the JSON are
                // dropped by the save below.
                for (int i = 0; i < store.Count; i++)
                {
                    for (int j = 0; j < persistentStore.Count; j++)
                    {
                        if (store[i].id == persistentStore[j].id)
                        {
                            store[i].isUnlocked = persistentStore[j].isUnlocked;
                            persistentStore.RemoveAt(j);
                            break;
                        }
                    }
                }

                BinaryUtils.SaveList(pathPersistent, store.ToArray());

            }
        }
        catch (System.Exception e)
        {
            // On any failure the error is reported and the persisted file is deleted, so the next
            // load starts without it.
            AnalyticsScript.Instance.SendError("StickerFileUpdate", e.Message);
            File.Delete(pathPersistent);
        }

        string giftPathPersistent = Application.persistentDataPath + NSReward.Constants.gifts;
        try
        {
            if (BinaryUtils.LoadList(giftPathPersistent, out SGift[] array))
            {

                List<SGift> persistentStore = new List<SGift>();
                persistentStore.AddRange(array);

                List<SGift> store = new List<SGift>();
                JSONUtils.LoadList(Application.streamingAssetsPath + NSReward.Constants.giftsStreaming, ref store);

                for (int i = 0; i < store.Count; i++)
                {
                    for (int j = 0; j < persistentStore.Count; j++)
                    {
                        if (store[i].id == persistentStore[j].id)
                        {
                            store[i].isUnlocked = persistentStore[j].isUnlocked;
                            persistentStore.RemoveAt(j);
                            break;
                        }
                    }
                }

                BinaryUtils.SaveList(giftPathPersistent, store.ToArray());

            }
        }
        catch (System.Exception e)
        {
            // Same recovery as for stickers, applied to the gift file.
            AnalyticsScript.Instance.SendError("GiftFileUpdate", e.Message);
            File.Delete(giftPathPersistent);
        }
    }
}
