/// <summary>
/// How WeaponPickUp and WeaponPickUpTwo take a weapon: in place of one held (Replace) or as one
/// more (Add).
/// </summary>
public enum PickUpStyle
{
	Replace,
	Add
}
