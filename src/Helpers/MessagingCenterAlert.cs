/*
 * Holds an alert's title, message and cancel-button text as settable properties.
 */
namespace App2.Helpers
{
    public class MessagingCenterAlert
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Cancel { get; set; }
    }
}
