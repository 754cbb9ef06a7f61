// The game's MoPub ads manager: everything it offers comes from the wrapper's base.
public class AdManager : MIVEFEN.MoPubLib.AdManagerBase<AdManager>
{
}
