// Stand-in for the Uni2D plugin's sprite, which cannot run here: spriteAnimation.Play(index) prints
// the sprite clip of that index that it plays; the sprite's art is missing and stays blank.
using System;
using UnityEngine;

public class Uni2DSprite : MonoBehaviour
{
	public Uni2DSpriteAnimation spriteAnimation { get { return new Uni2DSpriteAnimation(this); } }
}

public class Uni2DSpriteAnimation
{
	readonly Uni2DSprite sprite;
	public Uni2DSpriteAnimation(Uni2DSprite sprite) { this.sprite = sprite; }
	public void Play(int clipIndex) { Console.WriteLine("sprite " + sprite.name + " plays clip " + clipIndex); }
}
