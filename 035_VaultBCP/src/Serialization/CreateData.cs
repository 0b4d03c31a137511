/*
 * Holds a user id and a date in public, settable fields.
 */
using System;

namespace VaultBCP.Serialization
{
    public class CreateData
    {
        public long UserId;
        public DateTime Date;

        public CreateData()
        {
        }
    }
}
