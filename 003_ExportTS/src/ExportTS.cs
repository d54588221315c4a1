using System;
using System.Collections.Generic;

namespace ExportTS
{
    public class ExportTS
    {
        private readonly int _codiceDitta;
        private readonly string _connectionString;
        private readonly bool _prezzonettoiva;

        public ExportTS(int codiceDitta, string connectionString, bool prezzonettoiva)
        {
            _codiceDitta = codiceDitta;
            _connectionString = connectionString;
            _prezzonettoiva = prezzonettoiva;
        }

        public string Export(List<int> idTestate)
        {
            throw new NotImplementedException("issue 7");
        }
    }
}
