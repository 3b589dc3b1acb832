/*
 * Tests stunt parts added to the GamePlay scene after driving off: the challenge-mode offer with
 * its finish and fail triggers, and an animated ramp that carries the car. Each part is added with
 * Host.Add and reached by pushing the car into it with Host.Enter.
 */
using UnityEngine;
using Xunit;

public class StuntTests : Level
{
    [Fact]
    public void ChallengeModeOfferSwapsToTheChallengeRamp()
    {
        Build();
        var car = Drive();
        var challenge = Host.Add<NewChallengeModeController>();
        challenge.challengeCanvas.SetActive(false);
        challenge.challengeModeRamp.SetActive(false);
        // Entering the offer trigger opens its canvas and hides the car controls until a choice is
        // made.
        Host.Enter(challenge.gameObject, car);
        Assert.True(challenge.challengeCanvas.activeSelf);
        Assert.False(challenge.carControllers.activeSelf);
        // Playing the challenge swaps the current ramp and its controllers for the challenge ramp
        // and records that the offer has been shown.
        challenge.ButtonActions("PlayChallenge");
        Assert.False(challenge.currentRamp.activeSelf || challenge.currentRampControllers.activeSelf || challenge.challengeCanvas.activeSelf);
        Assert.True(challenge.challengeModeRamp.activeSelf && challenge.carControllers.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("isnewchallengeshown"));
    }

    [Fact]
    public void ChallengeModeFinishPaysAndFailReloads()
    {
        Build();
        var car = Drive();
        // Failing the challenge pays nothing and reloads, after which the level-clear manager no
        // longer exists.
        Host.Enter(Host.Add<ChallengeModeLFController>().gameObject, car);
        Host.Run(Host.step);
        Assert.False(lc);
        Assert.Equal(0, GameManager.GetAvailableCash());

        Build();
        car = Drive();
        Host.Enter(Host.Add<ChallengeModeLCController>().gameObject, car);
        // Finishing pays 1000 at once with a toast, then reloads GamePlay.
        Assert.Equal(1000, GameManager.GetAvailableCash());
        Assert.Contains("Android toast: 1000 Cash Added Successfully", Log);
        Host.Run(Host.step);
        Assert.False(lc);
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void AnimatedRampCarriesTheFrozenCar()
    {
        Build();
        var car = Drive();
        var ramp = Host.Add<MakeAnimtrue>();
        ramp.gameObject.AddComponent<BoxCollider>();
        var animator = ramp.objToAnim.AddComponent<Animator>();
        animator.enabled = false;
        ramp.height = 3;
        ramp.dist = 9;
        // The ramp takes the car as a child of the animated object, freezes it, hides the
        // controls, sets the camera height and distance from its own values, and disables its
        // collider so it triggers once.
        Host.Enter(ramp.gameObject, car);
        Assert.Same(ramp.objToAnim.transform, car.transform.parent);
        Assert.Equal(RigidbodyConstraints.FreezeAll, car.GetComponent<Rigidbody>().constraints);
        Assert.False(ramp.controlsObj.activeSelf);
        Assert.Equal(3f, RCC_Camera.obj.TPSHeight);
        Assert.Equal(9f, RCC_Camera.obj.TPSDistance);
        Assert.False(ramp.GetComponent<BoxCollider>().enabled);
        // The animator is switched on after a delay: still off at 1 s, on by 1.2 s.
        Host.Run(1f);
        Assert.False(animator.enabled);
        Host.Run(0.2f);
        Assert.True(animator.enabled);
    }
}
