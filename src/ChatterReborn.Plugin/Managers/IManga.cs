namespace ChatterReborn.Managers;

public interface IManga<I>
{
	string GetManagerName { set; get; }
}
