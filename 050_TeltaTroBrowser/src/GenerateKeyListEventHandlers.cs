/*
 * Declares two internal delegate signatures, each taking a sender and its own event-args type.
 */
namespace TeltaTro.Browser
{
	internal delegate void GenerateKeyListExceptionResponseEventHandler(object sender, GenerateKeyListExceptionResponseEventArgs eventArgs);

	internal delegate void GenerateKeyListResponseEventHandler(object sender, GenerateKeyListResponseEventArgs eventArgs);
}
