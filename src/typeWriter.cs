/*
 * Drives the dialogue box. Writeit destroys any existing typeText, waits 0.1 s, then adds a fresh
 * typeText that types Name followed by the text. Update fades the avatar alpha toward 1 while Show
 * is set and toward 0 otherwise, keeping the panel at a third of that alpha. counter runs down
 * each frame and clears Show below 0, so the box hides 5 s after the last reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class typeWriter : MonoBehaviour {

    public bool Show;
    public Image parentm;
    public RawImage avatar;
    bool checker;
    public float counter;
    public Texture Boran;
    public Texture Ulvi;
    public Texture Telsiz;
    public string Name;
    void Writeit(string x)
    {
        StartCoroutine(writeNew(x));
    }
    IEnumerator writeNew(string x)
    {
        counter = 5;
        if (GetComponent<typeText>())
        {
            Destroy(GetComponent<typeText>());
        }
        // Component destruction is deferred to frame end; the wait lets the old typeText and its
        // coroutine go before the new one is added and looked up.
        yield return new WaitForSeconds(0.1f);
        gameObject.AddComponent<typeText>();
        GetComponent<typeText>().Writeits(Name + x);
    }
    void Update ()
    {
        if (Show)
        {
            if (avatar.color.a < 1)
            {
                // Alpha rises at 1 per second and can pass 1 by one frame's step; the panel then
                // sits near 0.33.
                avatar.color = new Color(avatar.color.r, avatar.color.g, avatar.color.b, avatar.color.a + Time.deltaTime);
                parentm.color = new Color(parentm.color.r, parentm.color.g, parentm.color.b, avatar.color.a / 3);
            }
            
        }
        if (!Show)
        {
            if (avatar.color.a > 0)
            {
                avatar.color = new Color(avatar.color.r, avatar.color.g, avatar.color.b, avatar.color.a - Time.deltaTime);
                parentm.color = new Color(parentm.color.r, parentm.color.g, parentm.color.b, avatar.color.a / 3);
                // The text is cleared on every fading frame, so it disappears as soon as the
                // fade-out begins.
                GetComponent<Text>().text = string.Empty;
            }
        }
        counter -= Time.deltaTime;
        // A counter value of 0 is not below 0, so the box hides only on the first frame the
        // counter goes negative.
        if (counter < 0)
        {
            Show = false;
        }
    }
}
