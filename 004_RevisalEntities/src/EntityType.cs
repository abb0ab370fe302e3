/*
 * Three entity kinds; Derived and Simple take implicit values 1 and 2.
 */
namespace Revisal.Entities {
    public enum EntityType {
        Root = 0, Derived, Simple
	}
}
