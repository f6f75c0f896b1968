/// <summary>
/// The achievements screen, opened from home.
/// </summary>
public class FormAchievement : FormBase
{
}
