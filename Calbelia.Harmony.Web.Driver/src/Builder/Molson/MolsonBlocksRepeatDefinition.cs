namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
    using Calbelia.Harmony.Web.Driver.Framework.Diagnostics;

    /// <summary>
    /// MolsonRepeatDefinitionsParser: the logic class to parse and calculate the repeat defintion in the command definition file.
    /// </summary>
    [DiagCore("Calbelia.Harmony.Web.Driver.Builder.Inteface.MolsonRepeatDefinition")]
    public sealed class MolsonBlocksRepeatDefinition : IRepeatDef
    {
        /// <summary>
        /// Collection represents the flash blocks.
        /// </summary>
        private Collection<int> m_Blocks;

        /// <summary>
        /// Pointer for the current block
        /// </summary>
        private int m_BlockPointer;

        /// <summary>
        /// index for the return value range
        /// </summary>
        private int m_Index;

        /// <summary>
        /// data in the current return
        /// </summary>
        private string m_Data;

        /// <summary>
        /// data increment in the current iteration
        /// </summary>
        private int m_Incrment;

        /// <summary>
        /// Initial: the return value
        /// </summary>
        private int m_Initial;

        /// <summary>
        /// Initializes a new instance of the RepeatBlocksDefinition class.
        /// </summary>
        /// <param name="definition">string of the blocks definition in the command sets</param>
        public MolsonBlocksRepeatDefinition(string definition)
        {
            // The definition is expanded once, at construction, into one list entry per block.
            if (definition == null || definition.Length < 1)
            {
                throw new RomBuildException("DS3000", "RepeatDefinition: null or empty block definition string");
            }

            this.m_Blocks = Parse(definition);
        }

        /// <summary>
        /// Gets or Sets the Parent Repeat Definition
        /// </summary>
        IRepeatDef IRepeatDef.Parent { get; set; }

        /// <summary>
        /// Gets or Sets the bytes length of the return value
        /// </summary>
        int IRepeatDef.Length { get; set; }

        /// <summary>
        /// Gets the index of the range for the return values
        /// </summary>
        int IRepeatDef.Index
        {
            get
            {
                return m_Index;
            }
        }

        /// <summary>
        /// Return the result data to the caller.
        /// </summary>
        /// <returns>data in the current iteration</returns>
        string IRepeatDef.GetData()
        {
            return m_Data;
        }

        /// <summary>
        /// Accept the result data from previous iteration.
        /// </summary>
        /// <param name="data">passed data to be assigned</param>
        void IRepeatDef.SetData(string data)
        {
            m_Data = data;
        }

        /// <summary>
        /// Gets the increment in the string conversion
        /// </summary>
        int IRepeatDef.Increment
        {
            get
            {
                return m_Incrment;
            }
            // Writes are ignored; the increment always follows the current block's size.
            set
            {
            }
        }

        /// <summary>
        /// Gets or Sets the return value in repeat loop
        /// </summary>
	    int IRepeatDef.Initial
        {
            get
            {
                return m_Initial;
            }
            // Setting Initial snaps the value down to the start of the block that holds it and
            // moves the pointer to that block. The pointer argument is ignored by GetAlignedValue.
            set
            {
                //init with block 0
                BlockAlignment ba = GetAlignedValue(value, m_BlockPointer);

                m_Initial = ba.AlignedValue;
                m_BlockPointer = ba.BlockPointer;
                m_Incrment = m_Blocks[m_BlockPointer];
            }
        }

        /// <summary>
        /// Reset the iteration with the current setting.
        /// </summary>
        void IRepeatDef.Reset()
        {
            //init with block 0
            BlockAlignment ba = GetAlignedValue(m_Initial, m_BlockPointer);

            // Reset restarts the index from the aligned Initial, not from zero.
            m_Index = ba.AlignedValue;
            m_BlockPointer = ba.BlockPointer;
            m_Incrment = m_Blocks[m_BlockPointer];
        }

        /// <summary>
        /// Move the next iteration 
        /// </summary>
        void IRepeatDef.MoveNext()
        {
            if (m_BlockPointer < m_Blocks.Count)
            {
                // The index advances by the size of the block being left. Leaving the last block
                // keeps the current increment, and a further move hits the boundary check.
                this.m_Index += m_Blocks[m_BlockPointer++];
                if (m_BlockPointer < m_Blocks.Count)
                {
                    m_Incrment = m_Blocks[m_BlockPointer];
                }
            }
            else
            {
                throw new RomBuildException("DS3000", "RepeatDefinition: go beyond the blocks boundary in repeat");
            }
        }

        /// <summary>
        /// Calculate the block alignment from the start block pointer, this method will be used in
        /// in calculation of the repear block in the spiecfic Ha Molson flash, mostly on the 512 KB
        /// Half Altas.
        /// For example, repeat definition contains two blocks {64K, 32K, 32K}, the loop contrl
        /// argument: 
        ///             Iinitial: 70144 
        ///             Length: 32
        /// We are going to return the value 65536 (64K) and update the block pointer to 1, which represent
        /// the second 32K block.
        /// </summary>
        /// <param name="value">value to be aligned in the blocks</param>
        /// <param name="block">the index of the start block</param>
        /// <returns>aligned value to be return and block inex of for the return value</returns>
        public BlockAlignment GetAlignedValue(int value, int block)
        {
            int previousBlockValue = 0;
            // The search always starts from block zero, whatever was passed in.
            block = 0;

            foreach (int blockValue in m_Blocks)
            {
                // The running end has passed the value, so the block just counted holds it; the
                // pointer is stepped back to that block.
                if (previousBlockValue > value)
                {
                    CheckOverflow(block--);
                    break;
                }
                else
                {
                    previousBlockValue += blockValue;
                    CheckOverflow(block++);
                }
            }

            // A value beyond the sum of all blocks cannot be aligned. A value exactly equal to the
            // total aligns to the start of the last block.
            if (previousBlockValue < value)
            {
                throw new RomBuildException("DS3000", string.Format(CultureInfo.CurrentCulture, "RepeatDefinition: the value {0} is out of range of blocks", value));
            }

            // The loop ran through every block without stepping back, so the value lies in the last block.
            if (block == m_Blocks.Count)
            {
                block--;
            }

            // For example, blocks {65536, 32768, 32768} with value 70144: the running end reaches
            // 98304, the pointer ends at 1, and the aligned value is 98304 - 32768 = 65536.
            return new BlockAlignment() { BlockPointer = block, AlignedValue = previousBlockValue - m_Blocks[block] };
        }

        private static void CheckOverflow(int value)
        {
            // This check can never fire, because an int is always within its own range.
            if (value < int.MinValue || value > int.MaxValue)
            {
                throw new ArgumentOutOfRangeException("value");
            }
        }

        /// <summary>
        /// Parse the definition for flash blocks for HA Molson, the definition is a string of koma seperated
        /// definition of blocks number of a specific block size. For example, a block definition of "2,32768;2,16384"
        /// represent the HA Molson flash with two 32K block followed by two 16K block, for a total of 96K block.
        /// </summary>
        /// <param name="definition">definition string for the flash blocks.</param>
        /// <returns>Collection represents the flash blocks.</returns>
        public static Collection<int> Parse(string definition)
        {
            if (definition == null || definition.Length < 1)
            {
                throw new RomBuildException("DS3000", "RepeatDefinition: null or empty blocks definition string");
            }

            Collection<int> blocks = new Collection<int>();
            // Pairs are separated by ';' and each pair is "count,size"; empty entries are dropped.
            // For example, "2,32768;2,16384" expands to {32768, 32768, 16384, 16384}.
            string[] definitions = definition.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            string[] value_size;
            int count;
            int value;

            foreach (string blk in definitions)
            {
                value_size = blk.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                if (value_size.Length != 2)
                {
                    throw new RomBuildException("DS3000", "RepeatDefinition: invalid falsh block definition: not correctly paired");
                }

                // Non-numeric text makes Convert throw a FormatException, not a RomBuildException.
                count = Convert.ToInt32(value_size[0], CultureInfo.CurrentCulture);
                value = Convert.ToInt32(value_size[1], CultureInfo.CurrentCulture);

                // Zero is accepted. A zero count adds no blocks, and a zero size adds zero-length
                // blocks.
                if (value < 0 || count < 0)
                {
                    throw new RomBuildException("DS3000", "RepeatDefinition: invalid falsh block definition: zero or nagtive value");
                }

                for (int i = 0; i < count; i++)
                {
                    blocks.Add(value);
                }
            }

            return blocks;
        }
    }
}
