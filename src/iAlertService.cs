/*
 * Contract for raising alerts directly and starting or stopping event forwarding.
 */
namespace AlertService
{
    public interface iAlertService
    {
        void CreateNewAlert(string subject, string body = null);
        void Start();
        void Stop();
    }
}
