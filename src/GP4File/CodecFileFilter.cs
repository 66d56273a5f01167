using System;
using System.Collections.Generic;

namespace GuitarTrainer.GP4File
{
	/**
	 * Base class for the file filter.
	 */
    abstract class CodecFileFilter
    {
		/** 
		 *  Return the list of the extensions that are supported by the
		 *  codec.
		 */
		public abstract List<String> getExtensions();

		/**
		 * Test if the file is accepted by the filter.
		 */
		public abstract bool accept(String s);

		/**
		 *  Return the description of the filter.
		 */
		public abstract String getDescription();
    }
}
