/*
 * Generic manager contract whose only member is a readable and writable name string.
 */
namespace ChatterReborn.Managers;

public interface IManager<I>
{
	string GetManagerName { set; get; }
}
