/// <summary>
/// Two pause states, play and stop; play is the default zero.
/// </summary>
public enum pauseEn {
	play, stop
}
