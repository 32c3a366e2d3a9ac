/*
 * Carries the chosen background style and an optional image for SetPersonifyActivity. Only the
 * constructor sets the properties, so an instance does not change after it is created.
 */
namespace RenlaVik.ConX.Activities.SettingsActivities
{
    public class PersonifyParams
    {
        /// <summary>
        /// Normal and Disabled both mean no background effect.
        /// </summary>
        public enum PersonifyStyle
        {
            Normal,
            Blur,
            ImageBackgroung,
            Disabled
        }

        public PersonifyParams(PersonifyStyle style, string image = null)
        {
            this.Style = style;
            this.Image = image;
        }

        public PersonifyStyle Style { get; private set; }

        public string Image { get; private set; }
    }
}
