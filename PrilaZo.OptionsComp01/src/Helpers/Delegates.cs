/*
 * Declares two delegate signatures for clock-selection changes with an index and for clock
 * list-box changes.
 */
namespace PrilaZo.OptionsComp01.Helpers
{
    delegate void DelClockSelectionChanged(object sender, int index);
    delegate void DelClockLbxChanged(object sender);
}
