/*
 * Carries an optional array of string parameters alongside an analytics event: the params
 * constructor stores the given array, and HasParameters tells whether it holds at least one entry.
 */
using UnityEngine;
namespace WelbeVel.Analysis
{
    public class ExtraParams
    {
        //  This is for, checking there exist more then one params
        private bool _hasParameters = false;
        // parameters
        string[] _parameters;
        // Constructor
        public ExtraParams() { }
        // This constructor for more parameters
        public ExtraParams(params string[] args)
        {
            _parameters = args;
        }

        #region Properties
        public string[] Parameters
        {
            get
            {
                return _parameters;
            }
        }

        public bool HasParameters
        {
            get
            {
                // This is recomputed on every read, so a null array (from the parameterless
                // constructor) and an empty one both count as having no parameters.
                if (_parameters == null || _parameters.Length <= 0)
                {
                    _hasParameters = false;
                }
                else
                    _hasParameters = true;
                return _hasParameters;
            }
        }
        #endregion
    }
}
