/*
 * Checks timed sequences: an activator that shows each object for its own interval after an
 * initial delay, a switcher that cycles children, a five-second countdown that swaps UI objects,
 * and a typing effect that reveals text letter by letter.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Sequences.</summary>
public class SequenceTests : HostTest
{
    [Fact]
    public void ObjectActivatorKeepsEachObjectForItsOwnInterval()
    {
        ObjectActivator activator = Make("Activator").AddComponent<ObjectActivator>();
        activator.objectsToActivate = new List<GameObject> { Hidden("A"), Hidden("B") };
        activator.activationIntervals = new List<float> { 1f, 2f };
        // Timeline: A shows at 1 s, gives way to B at 2 s after its 1 s interval, and B hides at 4
        // s after its 2 s interval.
        activator.initialDelay = 1f;
        List<GameObject> objects = activator.objectsToActivate;

        Seconds(1.1f);
        Assert.True(objects[0].activeSelf);
        Seconds(0.8f);
        Assert.True(objects[0].activeSelf);
        Assert.False(objects[1].activeSelf);
        // By 2.1 s, A's interval has ended and B is on.
        Seconds(0.2f);
        Assert.False(objects[0].activeSelf);
        Assert.True(objects[1].activeSelf);
        Seconds(1.8f);
        Assert.True(objects[1].activeSelf);
        Seconds(0.2f);
        Assert.False(objects[1].activeSelf);
    }

    [Fact]
    public void ObjectActivatorWithMismatchedListsStartsNothing()
    {
        ObjectActivator activator = Make("Activator").AddComponent<ObjectActivator>();
        activator.objectsToActivate = new List<GameObject> { Hidden("A") };
        activator.activationIntervals = new List<float>();
        // When the two lists differ in length, a message containing this fragment is printed and
        // no object is activated.
        Assert.Contains("일치하지", Console(() => Seconds(2f)));
        Assert.False(activator.objectsToActivate[0].activeSelf);
    }

    [Fact]
    public void ChildSwitcherShowsOneChildAtATimeAndWraps()
    {
        GameObject parent = Make("Switcher");
        // The children exist before the switcher is added, so it sees all three.
        GameObject[] children = { Make("0", parent: parent), Make("1", parent: parent), Make("2", parent: parent) };
        ChildSwitcher switcher = parent.AddComponent<ChildSwitcher>();
        switcher.switchInterval = 1f;

        // After the first frame only the first child is shown.
        Host.Step(1, Frame);
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(children, c => c.activeSelf));
        Seconds(1f);
        Assert.True(children[1].activeSelf);
        // Two more seconds cycle through children 1 and 2 and wrap back to 0.
        Seconds(2f);
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(children, c => c.activeSelf));
        // With switching off, the current child stays shown.
        switcher.isSwitchingEnabled = false;
        Seconds(2f);
        Assert.True(children[0].activeSelf);
    }

    [Fact]
    public void CountStartCountsFiveToOneThenSwapsTheUi()
    {
        // The counter starts inactive, and activating it later starts the count.
        GameObject counter = Make("Count", active: false);
        CountStart count = counter.AddComponent<CountStart>();
        count.countDown = Make("Text", ui: true).AddComponent<Text>();
        (count.Start_Timer, count.IMG_Mini, count.joystick, count.IMG_Success) = (Make("Timer"), Make("Mini"), Make("Joy"), Hidden());
        counter.SetActive(true);

        // "5" shows as soon as the counter is activated.
        Assert.Equal("5", count.countDown.text);
        // The text still reads "5" at 1.5 s and moves down one step per second from then on.
        Seconds(1.5f);
        Assert.Equal("5", count.countDown.text);
        Seconds(1f);
        Assert.Equal("4", count.countDown.text);
        Seconds(3f);
        Assert.Equal("1", count.countDown.text);
        Seconds(1f);
        Assert.True(count.IMG_Success.activeSelf);
        // After "1", success shows and the timer, mini image, joystick and the counter itself are
        // hidden.
        Assert.False(count.Start_Timer.activeSelf || count.IMG_Mini.activeSelf || count.joystick.activeSelf || counter.activeSelf);

        // Turning the counter back on restarts at "5".
        counter.SetActive(true);
        Assert.Equal("5", count.countDown.text);
    }

    [Fact]
    public void TypingEffectTypesOneLetterAtATime()
    {
        GameObject label = Make("Label", ui: true);
        Text text = label.AddComponent<Text>();
        text.text = "Mars";
        label.AddComponent<TypingEffect>().typingSpeed = 0.1f;

        // The first frame already shows one letter. Each further 0.1 s adds one, and "Mars" is
        // complete by 1.1 s.
        Host.Step(1, Frame);
        Assert.Equal("M", text.text);
        Seconds(0.1f);
        Assert.Equal("Ma", text.text);
        Seconds(1f);
        Assert.Equal("Mars", text.text);
    }
}
