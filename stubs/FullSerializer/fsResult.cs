// Stand-in for FullSerializer's fsResult: success flag plus the warning and error messages of a (de)serialization.
using System;
using System.Collections.Generic;

namespace FullSerializer
{
    public struct fsResult
    {
        private static readonly string[] EmptyStringArray = new string[0];

        private bool _success;
        private List<string> _messages;

        public static readonly fsResult Success = new fsResult { _success = true };

        public static fsResult Warn(string warning)
        {
            return new fsResult { _success = true, _messages = new List<string> { warning } };
        }

        public static fsResult Fail(string warning)
        {
            return new fsResult { _success = false, _messages = new List<string> { warning } };
        }

        public void AddMessage(string message)
        {
            if (_messages == null) _messages = new List<string>();
            _messages.Add(message);
        }

        // Adds the other result's messages and failure to this one.
        public void AddMessages(fsResult result)
        {
            if (result._messages != null)
            {
                if (_messages == null) _messages = new List<string>();
                _messages.AddRange(result._messages);
            }
            _success = _success && result._success;
        }

        // Returns the two results together; neither operand's message list is changed.
        public fsResult Merge(fsResult other)
        {
            // This stub builds a new result; FullSerializer's Merge instead folds the other
            // result's success and messages into this one and returns it.
            var merged = new fsResult { _success = _success && other._success };
            if (_messages != null || other._messages != null)
            {
                merged._messages = new List<string>();
                if (_messages != null) merged._messages.AddRange(_messages);
                if (other._messages != null) merged._messages.AddRange(other._messages);
            }
            return merged;
        }

        public static fsResult operator +(fsResult a, fsResult b)
        {
            return a.Merge(b);
        }

        public bool Failed => _success == false;

        public bool Succeeded => _success;

        public bool HasWarnings => _messages != null && _messages.Count > 0;

        public fsResult AssertSuccess()
        {
            if (Failed) throw AsException;
            return this;
        }

        public fsResult AssertSuccessWithoutWarnings()
        {
            if (Failed || HasWarnings) throw AsException;
            return this;
        }

        public Exception AsException
        {
            get
            {
                if (Failed == false && HasWarnings == false) throw new Exception("Only a failed result or one with warnings can be made into an exception");
                return new Exception(FormattedMessages);
            }
        }

        public IEnumerable<string> RawMessages => _messages != null ? _messages : (IEnumerable<string>)EmptyStringArray;

        public string FormattedMessages => string.Join(",\n", RawMessages);
    }
}
