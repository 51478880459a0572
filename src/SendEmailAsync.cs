using System.Net.Mail;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Sends the test drive booking for the selected vehicle by e-mail without blocking the frame, and
/// reports the end to Email on the main thread.
/// </summary>
public class SendEmailAsync : MonoBehaviour 
{
	public Email email;
	[Tooltip ("SMTP server host name.")]
	public string smtpServer = "localhost";
	[Tooltip ("SMTP server port.")]
	public int smtpPort = 25;
	public string fromAddress;
	public string toAddress;

	private Vehicles vehicles;
	private Task sending;

	public void Awake (){

		vehicles = GameObject.FindGameObjectWithTag ("Vehicles").GetComponent<Vehicles>();

	}

	public void sendFirstEmailAsync ()
	{
		string prettyName = vehicles.selectedVehicle.prettyName;
		string server = smtpServer;
		int port = smtpPort;
		string from = fromAddress;
		string to = toAddress;

		// Everything that can fail, the addresses too, runs on the worker so it ends in Update.
		sending = Task.Run (() => {
			using (SmtpClient client = new SmtpClient (server, port))
			using (MailMessage message = new MailMessage (from, to)) {
				message.Subject = "Test drive booking: " + prettyName;
				message.Body = "A test drive of the " + prettyName + " has been booked.";
				client.Send (message);
			}
		});
	}

	public void Update ()
	{
		if (sending != null && sending.IsCompleted) {
			if (sending.IsFaulted) {
				Debug.LogError ("Email not sent: " + sending.Exception.GetBaseException ().Message);
				email.emailSentError ();
			} else {
				email.emailSentSuccessful ();
			}
			sending = null;
		}
	}
}
