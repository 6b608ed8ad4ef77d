// The start: does Unity's part (loads the first scene and runs the engine for about 30 s of game
// time) and prints what a player would see and hear.
using System;
using UnityEngine;
using UnityEngine.UI;

FirstScene.Managers();
StoryLineScreen story = FirstScene.Story();
Text label = story.storyTextLabel.GetComponent<Text>();
AudioSource sound = SoundManager.Instance.oneshot;
GameObject map = MenuManager.Instance.menus[0].gameObject;
string background = null, clip = null, text = "";
bool mapShown = false;

while (Time.time < 30f)
{
    Host.Advance(Host.FrameTime);
    string at = $"[{Time.time,5:0.00} s]";
    if (story.bg.gameObject.activeSelf && story.bg.sprite.name != background)
    {
        background = story.bg.sprite.name;
        Console.WriteLine($"{at} background: {background}");
    }
    if (sound.isPlaying && sound.clip.name != clip) Console.WriteLine($"{at} sound: {sound.clip.name}");
    clip = sound.isPlaying ? sound.clip.name : null;
    if (label.text != text && Array.IndexOf(story.storyText, label.text) >= 0) Console.WriteLine($"{at} text: {label.text}");
    text = label.text;
    if (map.activeSelf && !mapShown) Console.WriteLine($"{at} the map screen opens ({GameManager.Instance.currentState})");
    mapShown = map.activeSelf;
}
