/*
 * Holds one flag that a caller sets to ask for work and a polling thread reads and clears.
 */
namespace CALREBEX
{
    public class RequestUpdate
    {
  private bool requestForUpdate = false;

        public RequestUpdate()
        {
 
        }

        public bool RequestForUpdate
        {
            get
            {
                return requestForUpdate;
            }
            set
            {
                requestForUpdate = value;
            }
        }

    }
}
