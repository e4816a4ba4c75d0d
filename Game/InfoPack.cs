/*
 * Plain data holder that pairs a background sprite and an icon sprite with a name string.
 */
using UnityEngine;

public class InfoPack
{
    public Sprite bg;
    public Sprite icon;
    public string name;
}
