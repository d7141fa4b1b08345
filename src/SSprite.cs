/*
 * Three serializable holders of a sprite asset path, each turning it into a Resources load path
 * and loading the sprite from there. The path drops the Assets/Resources/ prefix and the .png
 * extension, so Assets/Resources/ui/icon.png loads as ui/icon.
 */
using UnityEngine;

[System.Serializable]
public class SSprite
{
    public string spriteAssetPath;

    public SSprite(string assetPath)
    {
        spriteAssetPath = assetPath;
    }

    public string Path
    {
        get
        {
            // An empty or null asset path gives a null load path.
            if (string.IsNullOrEmpty(spriteAssetPath))
            {
                return null;
            }
            // Replace removes every occurrence, not only a leading prefix or a trailing extension.
            return spriteAssetPath.Replace("Assets/Resources/", string.Empty).Replace(".png", string.Empty);
        }
    }

    public Sprite GetSprite()
    {
        return (Sprite)Resources.Load(Path, typeof(Sprite));
    }
}

[System.Serializable]
public class SSpritedName
{
    public string spriteAssetPath;

    public string spriteName;

    /// <summary>
    /// spriteName plays no part in the path or the load.
    /// </summary>
    public string Path
    {
        get
        {
            if (string.IsNullOrEmpty(spriteAssetPath))
            {
                return null;
            }
            return spriteAssetPath.Replace("Assets/Resources/", string.Empty).Replace(".png", string.Empty);
        }
    }

    public Sprite GetSprite()
    {
        return (Sprite)Resources.Load(Path, typeof(Sprite));
    }
}
[System.Serializable]
public class SSpritedNameVal
{
    public string spriteAssetPath;
    public string spriteName;
    public int val;

    public string Path
    {
        get
        {
            if (string.IsNullOrEmpty(spriteAssetPath))
            {
                return null;
            }
            return spriteAssetPath.Replace("Assets/Resources/", string.Empty).Replace(".png", string.Empty);
        }
    }

    public Sprite GetSprite()
    {
        return (Sprite)Resources.Load(Path, typeof(Sprite));
    }
    /// <summary>
    /// Copies the path and name into a new SSpritedName; val is not carried over.
    /// </summary>
    public SSpritedName GetSSpritedName()
    {
        return new SSpritedName() { spriteAssetPath = spriteAssetPath, spriteName = spriteName };
    }
}
