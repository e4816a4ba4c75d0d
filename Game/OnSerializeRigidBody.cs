/// <summary>
/// Selects which rigidbody velocities to serialize: only linear (0), only angular (1), or both (2).
/// </summary>
public enum OnSerializeRigidBody
{
	OnlyVelocity,
	OnlyAngularVelocity,
	All
}
