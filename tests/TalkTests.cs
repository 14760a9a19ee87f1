/*
 * Runs a talk sequence that shows lines one at a time and pauses on a blank line. While paused the
 * swing UI may move, and ResumeFromBlank continues the talk. The talk ends by sending the NPC
 * walking toward a Target at z 5 with walk and idle animator triggers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Talk and NPC.</summary>
public class TalkTests : HostTest
{
    [Fact]
    public void LinesShowInTurnPauseAtBlankThenSendTheNpcWalkingToTarget()
    {
        GameObject swing = Make("Swing", ui: true);
        swing.AddComponent<Image>();
        GameObject npcObject = Make("NPC");
        Animator anim = npcObject.AddComponent<Animator>();
        Body(npcObject);
        NPCManager npc = npcObject.AddComponent<NPCManager>();
        (npc.speed, npc.rotSpeed, npc.target) = (2f, 5f, At(Make("Mars", "Target"), 0f, 0f, 5f).transform);
        Body(npc.target.gameObject);
        TalkGroup talk = Make("Talk").AddComponent<TalkGroup>();
        (talk.talkBox, talk.uiControl, talk.npc) = (Make("Box"), swing.AddComponent<UIControl>(), npc);
        talk.talkGroup = new[] { Hidden("Hello"), Hidden("Blank"), Hidden("Go"), Hidden("Bye") };
        GameObject[] lines = talk.talkGroup;

        // The first line holds for about a second before the blank replaces it.
        Seconds(0.9f);
        Assert.True(lines[0].activeSelf);
        Assert.False(lines[1].activeSelf);
        Seconds(0.2f);
        // On the blank the swing UI can move.
        Assert.True(lines[1].activeSelf && talk.uiControl.canMove);
        Assert.False(lines[0].activeSelf);
        // The blank holds until it is resumed, even after three seconds.
        Seconds(3f);
        Assert.False(lines[2].activeSelf);

        talk.ResumeFromBlank();
        // Two frames after resuming, the next line shows, the swing stops, and the NPC has not yet
        // left.
        Host.Step(2, Frame);
        Assert.True(lines[2].activeSelf);
        Assert.False(lines[1].activeSelf || talk.uiControl.canMove || npc.toGoMars);
        Seconds(1f);
        // After the final line is reached the talk box hides and the NPC is sent off.
        Assert.True(lines[3].activeSelf && npc.toGoMars);
        Assert.False(lines[2].activeSelf || talk.talkBox.activeSelf);

        Seconds(1f);
        // At speed 2, one second of walking puts it near z 2.
        Assert.Equal(2f, npcObject.transform.position.z, 1);
        Assert.Contains("isWalk", anim.triggers);
        Assert.DoesNotContain("toIdle", anim.triggers);
        Seconds(2f);
        Assert.False(npc.toGoMars);
        Assert.Contains("toIdle", anim.triggers);
        // It stops near z 4, where its radius-0.5 body meets the target's radius-0.5 body at z 5,
        // and fires "toIdle".
        Assert.InRange(npcObject.transform.position.z, 3.9f, 4.1f);
    }
}
