/*
 * Pairs a readout time with a list of description nodes, each holding its protocol collections;
 * being Serializable, the whole tree can be serialized together.
 */
using System;
using System.Collections.Generic;

namespace Obbera.Model
{
    #region class LoggerSession

    [Serializable]
    public class LoggerSession
    {
        private DateTime dateTimeReadOut;
        public DateTime DateTimeReadOut
        {
            get { return dateTimeReadOut; }
            set { dateTimeReadOut = value; }
        }
        public List<DescCollectionNode> DescCollection;

        #region public LoggerSession(DateTime dateTime, List<DescCollectionNode> locations)

        public LoggerSession(DateTime dateTime, List<DescCollectionNode> locations)
        {
            DateTimeReadOut = dateTime;
            // Keeps the caller's list reference as it is, and null is accepted.
            DescCollection = locations;
        }

        #endregion public LoggerSession(DateTime dateTime, List<DescCollectionNode> locations)
    }

    #endregion class LoggerSession
}
