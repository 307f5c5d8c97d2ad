//五行编号（与各怪物、角色的ownFiveElement相同）：1金 2木 3水 4火 5土
public static class FIVE_ELEMENT {
	public const int JIN = 1;
}
