/*
 * Enumerates three menu states: update, buy and notHave.
 */
namespace LANVOLIX.Logic.Menu
{
    public enum Condition { update, buy, notHave }
}
