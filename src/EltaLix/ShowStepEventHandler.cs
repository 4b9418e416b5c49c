/*
 * Declares the handler signature for step events, which carry ShowStepEventArgs.
 */
namespace EltaLix
{
	public delegate void ShowStepEventHandler(object sender, ShowStepEventArgs e);
}
