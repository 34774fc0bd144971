using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	static string[] Inventory()
	{
		return UI.inventoryContainer.Cast<Transform>().Select(t => t.GetComponent<UISprite>().spriteName).ToArray();
	}

	[Theory]
	[InlineData("LoadLevel 1", 1, false, true)]
	[InlineData("LoadLevel1", 0, true, false)]
	[InlineData("LoadLevel2", 1, true, false)]
	[InlineData("LoadLevel3", 2, false, false)]
	public void ChoosingALevelShowsItAndMakesItCurrent(string call, int level, bool patientShown, bool bedShown)
	{
		Run("call GameUI " + call);
		Assert.True(UI.levels[level].activeSelf);
		Assert.Equal(patientShown, UI.patient.activeSelf);
		Assert.Equal(bedShown, UI.bed.activeSelf);

		UI.levels[level].collider.enabled = false;
		Run("call GameUI ResetGame");
		Assert.True(UI.levels[level].collider.enabled);
	}

	[Fact]
	public void TappingAnActiveItemPutsItInTheInventory()
	{
		Assert.Contains("sound: pick", Run("click Pick1"));
		Run("call Actions NextAction", "click Pick2");
		Assert.Equal(new[] { "item1", "item2" }, Inventory());
		Transform second = UI.inventoryContainer.Cast<Transform>().Last();
		Assert.Equal(Items.Item2, second.GetComponent<DroppableItem>().item);
		Assert.Equal(200, second.localPosition.x);
		Assert.False(GameObject.Find("Pick1").collider.enabled);
	}

	[Fact]
	public void AnItemNotYetActiveOrAlreadyPickedIsNotPicked()
	{
		Run("click Pick2", "click Pick1", "call Action1 InitActionData", "click Pick1");
		Assert.Equal(new[] { "item1" }, Inventory());
	}

	[Fact]
	public void TheRightItemDraggedOntoThePatientAdvancesTheStep()
	{
		Run("call GameUI LoadLevel1", "click Pick1", "call Actions NextAction", "click Pick2", "drag 2 Level1");
		Assert.Equal("Level1_0", Sprite(UI.levels[0]));

		Assert.Contains("sound: step1", Run("drag 1 Level1"));
		Assert.Equal("Level1_1", Sprite(UI.levels[0]));
		Assert.Equal(new[] { "item2" }, Inventory());
		Run("call GameUI OpenXRay");
		Assert.False(UI.xrayBoard.activeSelf);
	}

	[Fact]
	public void Item2IsUsedUpOnlyOnTheLock()
	{
		Run("call Actions NextAction", "click Pick2", "drag 1 HurtButton1", "drag 1");
		Assert.Equal(new[] { "item2" }, Inventory());
		Run("drag 1 Lock");
		Assert.Empty(Inventory());
	}

	[Fact]
	public void TapStepsAreDoneByTappingThePatient()
	{
		Assert.Contains("sound: step1", Run("call GameUI LoadLevel2", "click Level2"));
		Assert.Equal("Level2_1", Sprite(UI.levels[1]));

		Run("call Actions NextAction", "call Actions NextAction", "click Pick3", "drag 1 Level2");
		Assert.False(UI.levels[1].activeSelf);
		Assert.True(UI.resetButton.activeSelf);
	}

	[Fact]
	public void ADropOnATapStepDoesNothing()
	{
		Run("call GameUI LoadLevel2", "click Pick1", "drag 1 Level2");
		Assert.Equal("Level2_0", Sprite(UI.levels[1]));
	}

	[Fact]
	public void TheLastStepShowsResetWhichPutsTheLevelBack()
	{
		Run("call GameUI LoadLevel1", "click Pick1", "call Actions NextAction", "click Pick2", "drag 1 Level1", "drag 1 Level1");
		Assert.Equal("Level1_2", Sprite(UI.levels[0]));
		Assert.False(UI.levels[0].collider.enabled);
		Assert.True(UI.resetButton.activeSelf);

		Run("call GameUI ResetGame", "call GameUI OpenXRay");
		Assert.Equal("Level1_0", Sprite(UI.levels[0]));
		Assert.True(UI.levels[0].collider.enabled);
		Assert.False(UI.resetButton.activeSelf);
		Assert.True(UI.xrayBoard.activeSelf);
	}

	[Fact]
	public void AFinishedLevelLeftReachableIgnoresMoreTapsAndDrops()
	{
		UI.levels[0].GetComponent<DropContainer>().disableColliderAfterAction = false;
		Run("call GameUI LoadLevel1", "click Pick1", "call Actions NextAction", "click Pick2", "drag 1 Level1", "drag 1 Level1");
		string output = Run("call Actions NextAction", "click Pick3", "drag 1 Level1", "click Level1");
		Assert.DoesNotContain("error", output);
		Assert.Equal("Level1_2", Sprite(UI.levels[0]));
	}

	[Fact]
	public void ClosingALevelReturnsToLevelSelect()
	{
		Run("call GameUI LoadLevel1", "call GameUI CloseLevel");
		Assert.False(UI.levels[0].activeSelf);
		Assert.False(UI.hurtButtons[0].activeSelf);
		Assert.True(UI.patient.activeSelf);
		Assert.True(UI.bed.activeSelf);

		// After a scan has picked another patient, the loaded level is still the one closed.
		Run("call GameUI LoadLevel2");
		do
		{
			Run("call GameUI ResetGame", "call GameUI OpenXRay", "call GameUI ToggleStartXray", "wait 2");
		}
		while(UI.currentIndex == 1);
		Run("call GameUI CloseLevel");
		Assert.False(UI.levels[1].activeSelf);
		Assert.False(UI.hurtButtons[1].activeSelf);
		Assert.True(UI.hurtButtons[2].activeSelf);
	}

	[Fact]
	public void NextActionShowsTheNextStepWithItsItemsUsable()
	{
		ActionsController actions = GameObject.Find("Actions").GetComponent<ActionsController>();
		Assert.Equal(new[] { "Pick1", "Pick2", "Pick3" }, actions.pickableItems.Select(p => p.name).OrderBy(n => n));

		Run("call Actions NextAction", "call Actions NextAction");
		Assert.False(actions.gameActions[1].gameObject.activeSelf);
		Assert.True(actions.gameActions[2].gameObject.activeSelf);
		Assert.Contains("sound: pick", Run("click Pick3"));
	}
}
