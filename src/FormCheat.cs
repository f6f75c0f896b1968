/// <summary>
/// The hidden cheat screen that CheatController opens.
/// </summary>
public class FormCheat : FormBase
{
}
