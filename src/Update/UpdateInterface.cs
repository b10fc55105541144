/*
 * Base for one database update run in numbered steps; setStep records progress so getLastStep
 * reports the step reached, the value rollback and getErrorDescription take.
 */
namespace ConfiguradorRP.Update
{
    public abstract class UpdateInterface
    {
        int _step;

        public abstract int getCurrentRevision();

        public abstract string getUpdateDescription();

        public bool execute()
        {
            return execute(0);
        }
        public abstract bool execute(int step);

        public void setStep(int s)
        {
            _step = s;
        }

        public int getLastStep()
        {
            return _step;
        }

        public abstract bool rollback(int step);

        public abstract string getErrorDescription(int step);
    }
}
