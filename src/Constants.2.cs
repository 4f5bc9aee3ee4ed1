using UnityEngine;

/// <summary>
/// Plain data rows for the free-coins and settings menus; Quantity is held as display text, not a
/// number.
/// </summary>
public class FreeCoinsItem
{
	public int FreeCoinsItemID;
	public string IconImageName;
	public string Title;
	public string SubTitle;
	public string Quantity;
}

public class SettingsItem
{
	public string ItemTitle;
	public string ItemType;
	public string ItemText;
	public string ItemImageName;
}
