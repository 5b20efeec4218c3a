/*
 * Serializable record of six string properties, one being a creation time kept as text.
 */
using System;
namespace Module
{
    [Serializable]
    public class Reservoir
    {

        public string QYID { get; set; }
        public string FQID { get; set; }
        public string FQMQ { get; set; }
        public string FQFZR { get; set; }
        public string LXDH { get; set; }
        public string CreateTime {get;set;}
    }
}
