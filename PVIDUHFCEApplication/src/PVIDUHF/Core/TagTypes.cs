/*
 * Enumerates tag kinds; Alien, with value 1, is its only member.
 */
namespace PVIDUHF.Core
{
    public enum TagTypes { Alien = 1 }
}
