/// <summary>
/// Lists reward kinds as named constants; None comes first, so it is the zero default.
/// </summary>
public enum RewardType
{
	None,
	Coins,
	Unlock,
	WatchToResume,
	DoubleReward,
	levelClearDoubleCash,
	TempLevel,
	LuckyReward,
	challengetime,
	saveme1,
	saveme2,
	saveme3,
	saveme4,
	saveme5,
	saveme6,
	saveme7,
	skipLevel2,
	skipLevel4,
	skipLevel6
}
