/// <summary>
/// Four game states, tut, ready, play and gameOver, numbered 0 to 3.
/// </summary>
public enum gameEn {
	tut, ready, play, gameOver
}
