/*
 * Checks UI components that move by time formulas: wave, pulse, swing, scale, a move to a target,
 * and an icon that tracks the player's z. After one frame and 0.4 s, each value is compared with
 * its formula at the current Time.time. The moving parts are then stopped and checked for their
 * rest state, and the mover for arrival.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>UI motion.</summary>
public class UiMotionTests : HostTest
{
    [Fact]
    public void UiElementsWaveSwingPulseAndMove()
    {
        BlinckText blink = Make("Blink", ui: true).AddComponent<BlinckText>();
        blink.textComponent = blink.gameObject.AddComponent<Text>();
        blink.isClick = true;
        TitleText title = Make("Title", ui: true).AddComponent<TitleText>();
        title.gameObject.AddComponent<Image>();
        GameObject handleObject = Make("Handle", ui: true);
        Image handleImage = handleObject.AddComponent<Image>();
        HandleRotation handle = handleObject.AddComponent<HandleRotation>();
        handle.isMove = true;
        HandleScaling scaling = Make("Scale", ui: true).AddComponent<HandleScaling>();
        ImageMover mover = Make("Mover").AddComponent<ImageMover>();
        mover.imageRectTransform = (RectTransform)Make("Image", ui: true).transform;
        mover.targetTransform = (RectTransform)Make("Target", ui: true).transform;
        mover.targetTransform.anchoredPosition = new Vector2(3f, 4f);
        GameObject shipIcon = Make("ShipIcon", ui: true);
        MoveUI moveUi = Make("MoveUI").AddComponent<MoveUI>();
        (moveUi.player, moveUi.ship, moveUi.playerSpeed) = (Make("Player"), shipIcon.AddComponent<Image>(), 10f);
        GameObject swingObject = Make("Swing", ui: true);
        Image swingImage = swingObject.AddComponent<Image>();
        UIControl swing = swingObject.AddComponent<UIControl>();
        swing.canMove = true;

        Host.Step(1, Frame);
        // The player is moved after the first frame, so the icon tracks the new z.
        moveUi.player.transform.position = new Vector3(0f, 0f, 0.5f);
        Seconds(0.4f);

        float t = Time.time;
        // Text bobs as sin(2t) × 10 and shifts its colour from blue to cyan.
        Assert.Equal(Mathf.Sin(t * 2f) * 10f, blink.textComponent.rectTransform.anchoredPosition.y, 3);
        Assert.Equal(Color.Lerp(Color.blue, Color.cyan, Mathf.PingPong(t * 2f, 1f)), blink.textComponent.color);
        // The title image has not moved.
        Assert.Equal(0f, title.GetComponent<Image>().rectTransform.anchoredPosition.y);
        // The handle swings between -45 and 45 degrees.
        Assert.Equal(Mathf.PingPong(t * 2f, 90f) - 45f, handle.transform.localRotation.eulerAngles.z - 360f, 2);
        Assert.Equal(Mathf.PingPong(t * 2f, 1f), handleImage.color.a, 3);
        Assert.Equal(Mathf.PingPong(t * 2f, 0.5f) + 1f, scaling.transform.localScale.x, 3);
        // The mover goes 5 units per second toward (3,4), which is 5 away, so the full second
        // below brings it exactly there.
        Assert.Equal(t * 5f, ((Vector3)mover.imageRectTransform.anchoredPosition).magnitude, 3);
        // The icon x is the player's z times playerSpeed: 0.5 × 10 = 5.
        Assert.Equal(5f, shipIcon.transform.position.x, 3);
        // The swing goes between -22.5 and 22.5 degrees; LerpAngle maps the stored angle into that
        // signed range.
        Assert.Equal(Mathf.PingPong(t * 30f, 45f) - 22.5f, Mathf.LerpAngle(0f, swing.transform.localRotation.eulerAngles.z, 1f), 2);
        Assert.Equal(Mathf.PingPong(t * 2f, 1f), swingImage.color.a, 3);

        handle.isMove = false;
        swing.canMove = false;
        Host.Step(1, Frame);
        // Once stopped, the handle returns to no rotation and full opacity.
        Assert.Equal(Quaternion.identity, handle.transform.localRotation);
        Assert.Equal(1f, handleImage.color.a);
        Seconds(1f);
        Assert.Equal(new Vector3(3f, 4f, 0f), (Vector3)mover.imageRectTransform.anchoredPosition);
    }
}
