/*
 * Delegate types for clock property changes, alarm ticks and GUI updates.
 */
namespace PrilaZo.Uni
{
	public delegate void DelPropChanged(EnPropChanged enPropChanged);

	public delegate void DelTickAlarm(bool on);

	public delegate void DelUpdateGui(object sender, UpdateIds updateId);
}
