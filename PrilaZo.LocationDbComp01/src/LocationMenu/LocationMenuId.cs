/*
 * Three menu identifiers, numbered 0, 1 and 2 in declaration order.
 */
namespace PrilaZo.LocationDbComp01.LocationMenu {
	public enum LocationMenuId {
		menu01,
		menu02,
		menu03
	}
}
