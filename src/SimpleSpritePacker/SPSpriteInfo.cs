/*
 * Serializable records for a sprite packer: SPAction pairs an add or remove request with a
 * resource and its sprite info, while SPSpriteInfo links a source asset to its packed sprite. The
 * name and comparison size come from whichever side is set, and CompareTo orders entries by that
 * name so lists of them can be sorted.
 */
using System;
using UnityEngine;

namespace SimpleSpritePacker
{
    [Serializable]
    public class SPAction
    {
        public enum ActionType { Sprite_Add, Sprite_Remove }
        public ActionType actionType;
        public UnityEngine.Object resource;
        public SPSpriteInfo spriteInfo;
    }

    [Serializable]
    public class SPSpriteInfo : IComparable<SPSpriteInfo>
    {
        public UnityEngine.Object source;
        public Sprite targetSprite;

        public string name
        {
            get
            {
                if (targetSprite != null) { return targetSprite.name; }
                if (source != null) { return source.name; }
                return string.Empty;
            }
        }

        public Vector2 sizeForComparison
        {
            // Size comes from the source when one is set, as the texture's pixel size or the
            // sprite's rect; targetSprite is used only without a source, and a source of any other
            // kind yields zero.
            get
            {
                if (source != null)
                {
                    if (source is Texture2D) { return new Vector2((source as Texture2D).width, (source as Texture2D).height); }
                    if (source is Sprite) { return (source as Sprite).rect.size; }
                }
                else
                {
                    if (targetSprite != null) { return targetSprite.rect.size; }
                }
                return Vector2.zero;
            }
        }

        public int CompareTo(SPSpriteInfo other)
        {
            return this.name.CompareTo(other.name);
        }
    }
}
