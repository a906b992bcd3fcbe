/// <summary>
/// An EntityBase with nothing added; its mover and size come from the base class.
/// </summary>
public class UserEntity : EntityBase
{
}
