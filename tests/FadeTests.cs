/*
 * Checks the fade scripts by their timing: a fade in that waits, fades, then loads a scene or
 * shows an object, a fade out that ends by destroying its canvas, and pipes that fade before the
 * particles switch.
 */
using UnityEngine;
using Xunit;

/// <summary>Fades.</summary>
public class FadeTests : HostTest
{
    [Fact]
    public void FadeInWaitsFadesInThenLoadsTheNextScene()
    {
        FadeIns fade = Make("Fade").AddComponent<FadeIns>();
        fade.canvasGroup = fade.gameObject.AddComponent<CanvasGroup>();
        (fade.fadeinTime, fade.fadeDuration, fade.nextSceneName) = (1f, 1f, "2__INGAME__");
        Host.Step(1, Frame);
        // Until StartClick the group stays fully clear.
        Assert.Equal(0f, fade.canvasGroup.alpha);

        fade.StartClick();
        Seconds(1.5f);
        // After the 1 s wait and half of the 1 s fade, alpha is near 0.5 and nothing is loaded
        // yet.
        Assert.InRange(fade.canvasGroup.alpha, 0.4f, 0.6f);
        Assert.Null(Host.LoadedScene);
        Seconds(0.6f);
        Assert.Equal("2__INGAME__", Host.LoadedScene);
        // The load drops objects not kept by DontDestroyOnLoad, so the destroyed script compares
        // equal to null.
        Assert.True(fade == null);
    }

    [Fact]
    public void FadeInWithoutASceneShowsTheNextObject()
    {
        FadeIns fade = Make("Fade").AddComponent<FadeIns>();
        fade.canvasGroup = fade.gameObject.AddComponent<CanvasGroup>();
        (fade.fadeinTime, fade.nextObject) = (0f, Hidden());
        Host.Step(1, Frame);
        fade.StartClick();
        Seconds(1.1f);
        // With no scene name the fade ends at full alpha and shows nextObject instead.
        Assert.Equal(1f, fade.canvasGroup.alpha);
        Assert.True(fade.nextObject.activeSelf);
    }

    [Fact]
    public void FadeOutFadesToClearThenDestroysTheCanvas()
    {
        GameObject canvas = Make("Canvas");
        FadeOuts fade = Make("Fade").AddComponent<FadeOuts>();
        (fade.canvasGroup, fade.fadeDuration) = (canvas.AddComponent<CanvasGroup>(), 1f);
        Seconds(0.5f);
        Assert.InRange(fade.canvasGroup.alpha, 0.45f, 0.55f);
        Seconds(0.6f);
        // Just after the 1 s fade the canvas object has been destroyed.
        Assert.True(canvas == null);
    }

    [Fact]
    public void PipesFadeOutThenTheParticlesStart()
    {
        DeletePipe pipes = Make("Pipes").AddComponent<DeletePipe>();
        (pipes.leftPipe, pipes.rightPipe, pipes.fadeDuration) = (Make("Left"), Make("Right"), 1f);
        pipes.leftPipe.AddComponent<Renderer>().material.color = Color.green;
        pipes.rightPipe.AddComponent<Renderer>();
        pipes.sounds = Make("Sounds").AddComponent<SoundsManager>();
        pipes.sounds.startPaticle = new[] { Hidden("Fire"), Make("Smoke") };

        Seconds(0.5f);
        Color left = pipes.leftPipe.GetComponent<Renderer>().material.color;
        // Halfway through, the pipe keeps its green and only alpha drops to about 0.5; the fire is
        // still hidden.
        Assert.Equal(1f, left.g);
        Assert.InRange(left.a, 0.45f, 0.55f);
        Assert.False(pipes.sounds.startPaticle[0].activeSelf);
        Seconds(0.6f);
        Assert.False(pipes.leftPipe.activeSelf || pipes.rightPipe.activeSelf);
        Assert.True(pipes.sounds.startPaticle[0].activeSelf);
        // Once the pipes are hidden, the fire is shown and the smoke hidden.
        Assert.False(pipes.sounds.startPaticle[1].activeSelf);
    }
}
