using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Segmentation
{
    public sealed class TaggedToken
    {
        private List<int> PositionField;

        private posTagger.ConditionType TypeField;

        private string ValueField;


        public List<int> Position
        {
            get
            {
                return this.PositionField;
            }
            set
            {
                this.PositionField = value;
            }
        }

        public posTagger.ConditionType Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                this.TypeField = value;
            }
        }

        public string Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                this.ValueField = value;
            }
        }

        public override string ToString()
        {
            return "<condition><type>" + Type.ToString().ToLower() + "</type><value>"
                + Value + "</value>" + "<position>"
                + string.Join(";", Position)
                + "</position>" + "</condition>";
        }
    }
}
