/// <summary>
/// Three control states, rot, fly and dead, numbered 0 to 2.
/// </summary>
public enum ctrlEn {
	rot, fly, dead
}
