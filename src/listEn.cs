/// <summary>
/// Ownership of a shop entry; ui_buy sets have after a purchase.
/// </summary>
public enum listEn {
	noHave, have
}
