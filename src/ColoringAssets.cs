/*
 * Loads, saves and restores the coloring sketches of a category. Built-in textures come from
 * Resources under "coloring/<category>", while user-colored versions are PNG files under the
 * persistent data path in "/coloring/<category>". GetTheCurrentCatSpriteList prefers a saved PNG
 * over the built-in image for each sketch, then orders the list by the number that ends each name.
 * Save writes a sketch's texture out, and Reset reloads the built-in image and deletes the saved
 * file. The same list instance is reused across calls, so a list returned earlier changes on the
 * next call.
 */
using ActivityColoring;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ColoringAssets : MonoBehaviour {

    #region Private Global Variables
    /// <summary>
    /// Cleared and refilled by each GetTheCurrentCatSpriteList call rather than replaced.
    /// </summary>
    private List<Sketch> _currentSpriteList;
    #endregion

    #region Private Constants
    private const string PATH_CONSTANT = "/coloring";
    private const string ORIGINAL_PATH_CONSTANT = "coloring";
    private const string EXTRACT_STATUS_FILE_NAME = "extract.status";
    /// <summary>
    /// Size of every texture created here. LoadImage in FetchTexture then resizes to the PNG's own
    /// dimensions.
    /// </summary>
    private const int WIDTH = 1024;
    private const int HEIGHT = 768;
    #endregion

    #region Public Methods
    public List<Sketch> GetTheCurrentCatSpriteList(string categoryName) {
        try {
            if (_currentSpriteList == null) {
                _currentSpriteList = new List<Sketch>();
            } else {
                _currentSpriteList.Clear();
            }

            string path = ORIGINAL_PATH_CONSTANT + "/" + categoryName;
            string savePath = Application.persistentDataPath + PATH_CONSTANT + "/" + categoryName;
            Texture[] allTextures = Resources.LoadAll<Texture>(path);

            for (int i = 0; i < allTextures.Length; i++) {
                string[] paths = allTextures[i].name.Split('/');
                // Only the last '/' segment is kept. The sketch name also drops everything from
                // the first '.', while the saved-file check uses the whole segment.
                string textureName = paths[paths.Length - 1];
                var _sketch = new Sketch(categoryName, textureName.Split('.')[0], null);

                try {
                    // A PNG written earlier by Save under this name takes precedence over the
                    // built-in image.
                    if (File.Exists(savePath + "/" + textureName + ".png")) {
                        FetchTexture(ref _sketch, savePath + "/" + textureName + ".png");
                    } else {
                        _sketch.texture = new Texture2D(WIDTH, HEIGHT);
                        _sketch.texture.SetPixels((allTextures[i] as Texture2D).GetPixels());
                        _sketch.texture.Apply();
                    }
                } catch (Exception e) {
                    LogToGUI.Log("Error::ColoringAssets::GetTheCurrentCatSpriteList::" + e.Message);
                    _sketch.texture = new Texture2D(WIDTH, HEIGHT);
                    _sketch.texture.SetPixels((allTextures[i] as Texture2D).GetPixels());
                    _sketch.texture.Apply();
                }

                _currentSpriteList.Add(_sketch);
            }

            SortList(_currentSpriteList);
            return _currentSpriteList;
        } catch (Exception e) {
            LogToGUI.Log("Error::ColoringAssets::GetTheCurrentCatSpriteList::" + e.Message);
        }

        return null;
    }

    private void SortList(List<Sketch> list) {


        try {
            var delimit = new char[] { '.', '_' };
            Sketch[] tempArray = new Sketch[list.Count];
            foreach (var each in list) {
                int index;
                string[] _pathArray = each.name.Split(delimit);
                // Example: "cat_3" splits on '.' and '_' into ["cat","3"], so it goes to slot 2.
                // Names must end in numbers from 1 to Count.
                index = int.Parse(_pathArray[_pathArray.Length - 1]) - 1;
                tempArray[index] = each;
            }

            // Reached only if every name parsed; on any exception the list keeps its load order.
            list.Clear();
            list.AddRange(tempArray);
        } catch (Exception) {
            LogToGUI.Log("Coloring::ColoringAssets::SortList");
        }
    }

    public void Save(Sketch sketch) {
        string path = Application.persistentDataPath + PATH_CONSTANT;
        Directory.CreateDirectory(path); //create a directory if it does not exist
        path += "/" + sketch.category;
        Directory.CreateDirectory(path); //create a directory if it does not exist

        string[] _pathArray = sketch.name.Split('/');
        path += "/" + _pathArray[_pathArray.Length - 1];
        // Writes to persistent/coloring/<category>/<last name segment>.png, the same path
        // GetTheCurrentCatSpriteList checks.
        File.WriteAllBytes(path + ".png", sketch.texture.EncodeToPNG());
    }

    public void Reset(Sketch sketch) {
        string path = ORIGINAL_PATH_CONSTANT + "/" + sketch.category + "/" + sketch.name;
        // Releases the edited texture before the built-in image is loaded into a fresh copy.
        Destroy(sketch.texture);
        FetchTextureResource(ref sketch, path);
        path = Application.persistentDataPath + PATH_CONSTANT + "/" + sketch.category + "/" + sketch.name + ".png";
        if (File.Exists(path)) {
            // With the saved PNG gone, later loads fall back to the built-in image.
            File.Delete(path);
        }
    }
    #endregion

    #region Private Methods

    private void FetchTextureResource(ref Sketch sketch, string path) {
        Texture2D _loadedSketch = Resources.Load<Texture>(path) as Texture2D;
        sketch.texture = new Texture2D(WIDTH, HEIGHT);
        //can't work directly on the image THE import. So we need to creat a copy like the one below
        sketch.texture.SetPixels(_loadedSketch.GetPixels());
        sketch.texture.Apply();
    }

    private void FetchTexture(ref Sketch sketch, string path) {
        sketch.texture = new Texture2D(WIDTH, HEIGHT);
        var fileData = File.ReadAllBytes(path);
        // LoadImage decodes the PNG bytes and resizes the texture to the image's dimensions.
        sketch.texture.LoadImage(fileData);
    }
    #endregion
}
