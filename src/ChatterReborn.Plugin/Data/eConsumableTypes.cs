/*
 * Named consumable item kinds, each pinned to an explicit uint value; the values are not declared
 * in numeric order.
 */
namespace ChatterReborn.Data;

public enum eConsumableTypes : uint
{
	FogRepeller = 117u,
	FlashLight = 30u,
	GlowSticks = 114u,
	GlowSticksXmas = 130u,
	GlowSticksHW = 167u,
	GlueGrenade = 115u,
	LockMelter = 116u,
	ShapedMine_Explosive = 159u,
	Syringe_Health = 140u,
	Syringe_MeleeBuff = 142u,
	Tripmine_Explosive = 139u,
	Tripmine_Glue = 144u
}
