/// <summary>
/// Mode numbers: Milkyway 0, Andromeda 1, m83 2, Triangulum 3, Nebula 4.
/// </summary>
public enum modeEn {
	Milkyway, Andromeda, m83, Triangulum, Nebula
}
