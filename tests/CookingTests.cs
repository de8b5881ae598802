/*
 * Tests the cooking through spoken commands and simulated time from KitchenTest. A broken egg left
 * in the frying pan is expected to become scrambled egg, a fried egg after oil, or an omelette
 * after milk, with milk winning over oil. A whole egg in the boiling pan should boil, and moving
 * an egg off a pan should stop it cooking. The milk carton should go about ten seconds after it
 * came, and the camera image should reach the screen.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CookingTests : KitchenTest
{
    static readonly string[] dishes = { "Scrambled Egg(Clone)", "Fried Egg(Clone)", "Omelette(Clone)", "Boiled Egg(Clone)" };

    [Theory]
    [InlineData("", "Scrambled Egg(Clone)", "Scrambled Egg Done")]
    [InlineData("oil", "Fried Egg(Clone)", "Fried Egg Done")]
    [InlineData("milk", "Omelette(Clone)", "Omelette Done")]
    [InlineData("oil milk", "Omelette(Clone)", "Omelette Done")]
    public void BrokenEggInTheFryingPanMakesOneDish(string added, string dish, string tick)
    {
        foreach (var item in added.Split(' ', StringSplitOptions.RemoveEmptyEntries)) Say(item);
        Wait(1);
        Say("break egg");
        // The break frame is 0.1 s and each Wait runs 0.25 s frames, so no dish is expected 3.6 s
        // after the break and one is expected by 4.6 s.
        Wait(3.5f);
        Assert.DoesNotContain(Engine.objects, o => dishes.Contains(o.name));
        Wait(1);
        Assert.Empty(Named("Broken Egg(Clone)"));
        Assert.Equal(new[] { dish }, Engine.objects.Where(o => dishes.Contains(o.name)).Select(o => o.name));
        Assert.Equal(One("Food Spawner").transform.position, One(dish).transform.position);
        Assert.True(One(tick).activeSelf);
    }

    [Fact]
    public void MilkCartonGoesTenSecondsAfterItCame()
    {
        Say("milk");
        Wait(0.25f);
        One("Milk Puddle(Clone)");
        // With 0.1 s for the saying plus 0.25 and 9.25 waited, the carton is expected at 9.6 s and
        // gone by 10.35 s.
        Wait(9.25f);
        One("Milk Carton(Clone)");
        Wait(0.75f);
        Assert.Empty(Named("Milk Carton(Clone)"));
    }

    [Fact]
    public void WholeEggInTheBoilingPanBoils()
    {
        Say("boiling pan");
        Say("add egg");
        Wait(3.5f);
        One("Egg(Clone)");
        Wait(1);
        Assert.Empty(Named("Egg(Clone)"));
        Assert.Equal(One("Food Spawner").transform.position, One("Boiled Egg(Clone)").transform.position);
        Assert.True(One("Boiled Egg Done").activeSelf);
    }

    [Fact]
    public void EggTakenOutOfThePanBeforeItsTimeMakesNoDish()
    {
        Say("break egg");
        Wait(2);
        // Ten units from the origin the egg is past the 1.5 at which it touches the pan.
        One("Broken Egg(Clone)").transform.position = new Vector3(10, 0, 0);
        Wait(3);
        One("Broken Egg(Clone)");
        Assert.DoesNotContain(Engine.objects, o => dishes.Contains(o.name));
    }

    [Theory]
    [InlineData("frying pan", "break two eggs", "Broken Egg(Clone)", "Scrambled Egg(Clone)")]
    [InlineData("boiling pan", "add two eggs", "Egg(Clone)", "Boiled Egg(Clone)")]
    public void EggLeftInThePanCooksWhenTheOtherIsTakenOut(string pan, string eggs, string egg, string dish)
    {
        Say(pan);
        Say(eggs);
        Wait(2);
        Named(egg)[0].transform.position = new Vector3(10, 0, 0);
        Wait(2.5f);
        Assert.Single(Named(egg));
        One(dish);
    }

    [Fact]
    public void CameraImageIsBlitToTheScreen()
    {
        Array.Clear(Engine.screen.pixels);
        // Values run from 1 upward, so a cleared screen can't match by chance.
        for (int i = 0; i < Engine.cameraImage.pixels.Length; i++) Engine.cameraImage.pixels[i] = i + 1;
        Engine.Frame(0.1f);
        Assert.Equal(Engine.cameraImage.pixels, Engine.screen.pixels);
    }
}
