namespace msg_class {
	/// <summary>Result codes in replies; 0 is success, as the result fields read.</summary>
	public enum ErrorID { SUCESSFUL = 0 }

	/// <summary>Role a saved item belongs to, as UnitManager.roleTypeId: 1 FIFTH, 2 SPROTE.</summary>
	public enum RoleType { FIFTH = 1, SPROTE = 2 }

	/// <summary>Item table types; 10 is the story item that cannot be thrown away.</summary>
	public enum ItemType { STORY_ITEM = 10 }
}
