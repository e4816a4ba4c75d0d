/*
 * Four NPC kinds valued 0 to 3: Women_1, Women_2, Man and Man2.
 */
#region TypeNPC

public enum TypeNPC
{
	
	Women_1,
	Women_2,
	Man,
	Man2
}

#endregion
