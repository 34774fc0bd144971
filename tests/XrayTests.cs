/*
 * Drives the GameUI x-ray flow through Run commands: opening the board, a timed scan, closing it
 * with a tap, dressing a patient from a slot and the delayed win menu.
 */
using Xunit;

public class XrayTests : GameTest
{
	[Fact]
	public void XrayScansForItsTimeThenATapClosesTheBoard()
	{
		// Starting at -1 shows that the scan chose an index, which must land between 0 and 2.
		UI.currentIndex = -1;
		Run("call GameUI OpenXRay");
		Assert.True(UI.xrayBoard.activeSelf);
		Assert.Contains("sound: xray", Run("call GameUI ToggleStartXray"));
		Assert.True(UI.xray.activeSelf);
		// The board's collider stays off during the scan, so taps are ignored until the scan ends.
		Assert.False(UI.xrayBoard.collider.enabled);

		Run("wait 2");
		Assert.False(UI.xray.activeSelf);
		Assert.True(UI.xrayBoard.collider.enabled);
		Assert.InRange(UI.currentIndex, 0, 2);

		Run("call GameUI ToggleStartXray", "call GameUI ShowBackButton");
		Assert.False(UI.xrayBoard.activeSelf);
		Assert.True(UI.backButton.activeSelf);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void ASlotDressesTheCurrentPatient(int slot)
	{
		// After LoadLevel 2, the patient sprite at index 2 is expected to be named "p3_slot"
		// followed by the slot number.
		Run("call GameUI LoadLevel 2", "call GameUI OpenXRay");
		Assert.Contains("sound: xray", Run("call GameUI SetSlot" + slot));
		Assert.Equal("p3_slot" + slot, UI.patientsSprites[2].sprite2D.name);
		Assert.False(UI.xrayBoard.activeSelf);
	}

	[Fact]
	public void WinMenuShowsTwoSecondsAfterSetWinMenu()
	{
		// 1.8 s is just under the two-second delay, and the next 0.2 s crosses it and brings the
		// win sound.
		Run("call GameUI SetWinMenu", "wait 1.8");
		Assert.False(UI.winMenu.activeSelf);
		Assert.Contains("sound: win", Run("wait 0.2"));
		Assert.True(UI.winMenu.activeSelf);
	}
}
