/*
 * Wraps runtime parameters received as stub objects into an array of RuntimeParameter objects, one
 * per input element and in the same order. Two internal constructors accept either the list
 * wrapper or a bare array of parameter types.
 */
namespace com.teltatro.miaware.clientsdk.common {
    public class RuntimeParameterList {
        public RuntimeParameter[] RuntimeParameters {
            get { return m_runtimeParameters; }
        }

        /// <summary>
        /// Stays null when the input is null or has no elements, so callers of RuntimeParameters
        /// get null rather than an empty array.
        /// </summary>
        private RuntimeParameter[] m_runtimeParameters = null;

        internal RuntimeParameterList(com.teltatro.miaware.clientsdk.stub.RuntimeParameterListType xlsRuntimeParamList) {
            if (xlsRuntimeParamList != null){
                if (xlsRuntimeParamList.RuntimeParameter != null && xlsRuntimeParamList.RuntimeParameter.Length > 0) {
                    m_runtimeParameters = new RuntimeParameter[xlsRuntimeParamList.RuntimeParameter.Length];
                    for (int i = 0; i < xlsRuntimeParamList.RuntimeParameter.Length; i++) {
                        m_runtimeParameters[i] = new RuntimeParameter(xlsRuntimeParamList.RuntimeParameter[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Does the same conversion as the list-based constructor, for callers that already hold
        /// the bare array.
        /// </summary>
        internal RuntimeParameterList(com.teltatro.miaware.clientsdk.stub.RuntimeParameterType[] xlsRuntimeParams) {
            if (xlsRuntimeParams != null && xlsRuntimeParams.Length > 0) {
                m_runtimeParameters = new RuntimeParameter[xlsRuntimeParams.Length];
                for (int i = 0; i < xlsRuntimeParams.Length; i++) {
                    m_runtimeParameters[i] = new RuntimeParameter(xlsRuntimeParams[i]);
                }
            }
        }
    }
}
