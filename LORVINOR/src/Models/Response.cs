/*
 * Wraps a result value with an optional exception, both fixed at construction.
 */
using System;
using IdentityModel.OidcClient;

namespace LORVINOR.Models
{
    public class Response<T>
    {
        private readonly T _value;
        private readonly Exception _exception;

        /// <summary>
        /// Error is null unless one is passed.
        /// </summary>
        public Response(T value, Exception error = null)
        {
            _value = value;
            _exception = error;
        }

        public T Value => _value;

        public Exception Error => _exception;
    }
}
