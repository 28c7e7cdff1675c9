/// <summary>
/// What a locker-room button does when clicked; VestiarioClickEventReceiver switches on it.
/// </summary>
public enum ClickType {
	EscolherTime,
	DefinirUniforme,
	DesbloquearUniforme,
	EscolherPersonagem,
	DefinirPersonagem,
	DesbloquearPersonagem,
	EscolherChuteira,
	DefinirChuteira,
	DesbloquearChuteira,
	ConfirmarDesbloqueio
}
