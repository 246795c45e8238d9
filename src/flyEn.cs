/// <summary>
/// Two states, go and stun; go is the default zero.
/// </summary>
public enum flyEn {
	go, stun
}
