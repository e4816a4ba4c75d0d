using UnityEngine;

/// <summary>
/// Sets a sprite's alpha, keeping its colour.
/// </summary>
public static class SpriteRendererExtension
{
    public static void SetAlpha(this SpriteRenderer sprite, float alpha)
    {
        Color color = sprite.color;
        color.a = alpha;
        sprite.color = color;
    }
}
