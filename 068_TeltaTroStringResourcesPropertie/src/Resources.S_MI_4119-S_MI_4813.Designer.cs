namespace TeltaTro.StringResources.Properties {
    public partial class Resources {
        
        public static string S_MI_4119 {
            get {
                return ResourceManager.GetString("S_MI_4119", resourceCulture);
            }
        }
        
        public static string S_MI_412 {
            get {
                return ResourceManager.GetString("S_MI_412", resourceCulture);
            }
        }
        
        public static string S_MI_4120 {
            get {
                return ResourceManager.GetString("S_MI_4120", resourceCulture);
            }
        }
        
        public static string S_MI_4121 {
            get {
                return ResourceManager.GetString("S_MI_4121", resourceCulture);
            }
        }
        
        public static string S_MI_4122 {
            get {
                return ResourceManager.GetString("S_MI_4122", resourceCulture);
            }
        }
        
        public static string S_MI_4123 {
            get {
                return ResourceManager.GetString("S_MI_4123", resourceCulture);
            }
        }
        
        public static string S_MI_4124 {
            get {
                return ResourceManager.GetString("S_MI_4124", resourceCulture);
            }
        }
        
        public static string S_MI_4125 {
            get {
                return ResourceManager.GetString("S_MI_4125", resourceCulture);
            }
        }
        
        public static string S_MI_4126 {
            get {
                return ResourceManager.GetString("S_MI_4126", resourceCulture);
            }
        }
        
        public static string S_MI_4127 {
            get {
                return ResourceManager.GetString("S_MI_4127", resourceCulture);
            }
        }
        
        public static string S_MI_4128 {
            get {
                return ResourceManager.GetString("S_MI_4128", resourceCulture);
            }
        }
        
        public static string S_MI_4129 {
            get {
                return ResourceManager.GetString("S_MI_4129", resourceCulture);
            }
        }
        
        public static string S_MI_413 {
            get {
                return ResourceManager.GetString("S_MI_413", resourceCulture);
            }
        }
        
        public static string S_MI_4130 {
            get {
                return ResourceManager.GetString("S_MI_4130", resourceCulture);
            }
        }
        
        public static string S_MI_4131 {
            get {
                return ResourceManager.GetString("S_MI_4131", resourceCulture);
            }
        }
        
        public static string S_MI_4132 {
            get {
                return ResourceManager.GetString("S_MI_4132", resourceCulture);
            }
        }
        
        public static string S_MI_4133 {
            get {
                return ResourceManager.GetString("S_MI_4133", resourceCulture);
            }
        }
        
        public static string S_MI_414 {
            get {
                return ResourceManager.GetString("S_MI_414", resourceCulture);
            }
        }
        
        public static string S_MI_415 {
            get {
                return ResourceManager.GetString("S_MI_415", resourceCulture);
            }
        }
        
        public static string S_MI_4150 {
            get {
                return ResourceManager.GetString("S_MI_4150", resourceCulture);
            }
        }
        
        public static string S_MI_4151 {
            get {
                return ResourceManager.GetString("S_MI_4151", resourceCulture);
            }
        }
        
        public static string S_MI_4152 {
            get {
                return ResourceManager.GetString("S_MI_4152", resourceCulture);
            }
        }
        
        public static string S_MI_4153 {
            get {
                return ResourceManager.GetString("S_MI_4153", resourceCulture);
            }
        }
        
        public static string S_MI_4154 {
            get {
                return ResourceManager.GetString("S_MI_4154", resourceCulture);
            }
        }
        
        public static string S_MI_4155 {
            get {
                return ResourceManager.GetString("S_MI_4155", resourceCulture);
            }
        }
        
        public static string S_MI_4156 {
            get {
                return ResourceManager.GetString("S_MI_4156", resourceCulture);
            }
        }
        
        public static string S_MI_4157 {
            get {
                return ResourceManager.GetString("S_MI_4157", resourceCulture);
            }
        }
        
        public static string S_MI_4158 {
            get {
                return ResourceManager.GetString("S_MI_4158", resourceCulture);
            }
        }
        
        public static string S_MI_4159 {
            get {
                return ResourceManager.GetString("S_MI_4159", resourceCulture);
            }
        }
        
        public static string S_MI_416 {
            get {
                return ResourceManager.GetString("S_MI_416", resourceCulture);
            }
        }
        
        public static string S_MI_4160 {
            get {
                return ResourceManager.GetString("S_MI_4160", resourceCulture);
            }
        }
        
        public static string S_MI_4161 {
            get {
                return ResourceManager.GetString("S_MI_4161", resourceCulture);
            }
        }
        
        public static string S_MI_417 {
            get {
                return ResourceManager.GetString("S_MI_417", resourceCulture);
            }
        }
        
        public static string S_MI_418 {
            get {
                return ResourceManager.GetString("S_MI_418", resourceCulture);
            }
        }
        
        public static string S_MI_4180 {
            get {
                return ResourceManager.GetString("S_MI_4180", resourceCulture);
            }
        }
        
        public static string S_MI_4181 {
            get {
                return ResourceManager.GetString("S_MI_4181", resourceCulture);
            }
        }
        
        public static string S_MI_419 {
            get {
                return ResourceManager.GetString("S_MI_419", resourceCulture);
            }
        }
        
        public static string S_MI_420 {
            get {
                return ResourceManager.GetString("S_MI_420", resourceCulture);
            }
        }
        
        public static string S_MI_4200 {
            get {
                return ResourceManager.GetString("S_MI_4200", resourceCulture);
            }
        }
        
        public static string S_MI_4201 {
            get {
                return ResourceManager.GetString("S_MI_4201", resourceCulture);
            }
        }
        
        public static string S_MI_4202 {
            get {
                return ResourceManager.GetString("S_MI_4202", resourceCulture);
            }
        }
        
        public static string S_MI_4203 {
            get {
                return ResourceManager.GetString("S_MI_4203", resourceCulture);
            }
        }
        
        public static string S_MI_4204 {
            get {
                return ResourceManager.GetString("S_MI_4204", resourceCulture);
            }
        }
        
        public static string S_MI_4205 {
            get {
                return ResourceManager.GetString("S_MI_4205", resourceCulture);
            }
        }
        
        public static string S_MI_4206 {
            get {
                return ResourceManager.GetString("S_MI_4206", resourceCulture);
            }
        }
        
        public static string S_MI_4207 {
            get {
                return ResourceManager.GetString("S_MI_4207", resourceCulture);
            }
        }
        
        public static string S_MI_4208 {
            get {
                return ResourceManager.GetString("S_MI_4208", resourceCulture);
            }
        }
        
        public static string S_MI_4209 {
            get {
                return ResourceManager.GetString("S_MI_4209", resourceCulture);
            }
        }
        
        public static string S_MI_421 {
            get {
                return ResourceManager.GetString("S_MI_421", resourceCulture);
            }
        }
        
        public static string S_MI_4210 {
            get {
                return ResourceManager.GetString("S_MI_4210", resourceCulture);
            }
        }
        
        public static string S_MI_4211 {
            get {
                return ResourceManager.GetString("S_MI_4211", resourceCulture);
            }
        }
        
        public static string S_MI_4212 {
            get {
                return ResourceManager.GetString("S_MI_4212", resourceCulture);
            }
        }
        
        public static string S_MI_4213 {
            get {
                return ResourceManager.GetString("S_MI_4213", resourceCulture);
            }
        }
        
        public static string S_MI_4214 {
            get {
                return ResourceManager.GetString("S_MI_4214", resourceCulture);
            }
        }
        
        public static string S_MI_4215 {
            get {
                return ResourceManager.GetString("S_MI_4215", resourceCulture);
            }
        }
        
        public static string S_MI_4216 {
            get {
                return ResourceManager.GetString("S_MI_4216", resourceCulture);
            }
        }
        
        public static string S_MI_4217 {
            get {
                return ResourceManager.GetString("S_MI_4217", resourceCulture);
            }
        }
        
        public static string S_MI_4218 {
            get {
                return ResourceManager.GetString("S_MI_4218", resourceCulture);
            }
        }
        
        public static string S_MI_4219 {
            get {
                return ResourceManager.GetString("S_MI_4219", resourceCulture);
            }
        }
        
        public static string S_MI_422 {
            get {
                return ResourceManager.GetString("S_MI_422", resourceCulture);
            }
        }
        
        public static string S_MI_4220 {
            get {
                return ResourceManager.GetString("S_MI_4220", resourceCulture);
            }
        }
        
        public static string S_MI_4221 {
            get {
                return ResourceManager.GetString("S_MI_4221", resourceCulture);
            }
        }
        
        public static string S_MI_4222 {
            get {
                return ResourceManager.GetString("S_MI_4222", resourceCulture);
            }
        }
        
        public static string S_MI_423 {
            get {
                return ResourceManager.GetString("S_MI_423", resourceCulture);
            }
        }
        
        public static string S_MI_424 {
            get {
                return ResourceManager.GetString("S_MI_424", resourceCulture);
            }
        }
        
        public static string S_MI_425 {
            get {
                return ResourceManager.GetString("S_MI_425", resourceCulture);
            }
        }
        
        public static string S_MI_426 {
            get {
                return ResourceManager.GetString("S_MI_426", resourceCulture);
            }
        }
        
        public static string S_MI_427 {
            get {
                return ResourceManager.GetString("S_MI_427", resourceCulture);
            }
        }
        
        public static string S_MI_428 {
            get {
                return ResourceManager.GetString("S_MI_428", resourceCulture);
            }
        }
        
        public static string S_MI_429 {
            get {
                return ResourceManager.GetString("S_MI_429", resourceCulture);
            }
        }
        
        public static string S_MI_430 {
            get {
                return ResourceManager.GetString("S_MI_430", resourceCulture);
            }
        }
        
        public static string S_MI_4300 {
            get {
                return ResourceManager.GetString("S_MI_4300", resourceCulture);
            }
        }
        
        public static string S_MI_4301 {
            get {
                return ResourceManager.GetString("S_MI_4301", resourceCulture);
            }
        }
        
        public static string S_MI_4302 {
            get {
                return ResourceManager.GetString("S_MI_4302", resourceCulture);
            }
        }
        
        public static string S_MI_4303 {
            get {
                return ResourceManager.GetString("S_MI_4303", resourceCulture);
            }
        }
        
        public static string S_MI_4304 {
            get {
                return ResourceManager.GetString("S_MI_4304", resourceCulture);
            }
        }
        
        public static string S_MI_4305 {
            get {
                return ResourceManager.GetString("S_MI_4305", resourceCulture);
            }
        }
        
        public static string S_MI_4306 {
            get {
                return ResourceManager.GetString("S_MI_4306", resourceCulture);
            }
        }
        
        public static string S_MI_4307 {
            get {
                return ResourceManager.GetString("S_MI_4307", resourceCulture);
            }
        }
        
        public static string S_MI_4308 {
            get {
                return ResourceManager.GetString("S_MI_4308", resourceCulture);
            }
        }
        
        public static string S_MI_4309 {
            get {
                return ResourceManager.GetString("S_MI_4309", resourceCulture);
            }
        }
        
        public static string S_MI_431 {
            get {
                return ResourceManager.GetString("S_MI_431", resourceCulture);
            }
        }
        
        public static string S_MI_4310 {
            get {
                return ResourceManager.GetString("S_MI_4310", resourceCulture);
            }
        }
        
        public static string S_MI_4318 {
            get {
                return ResourceManager.GetString("S_MI_4318", resourceCulture);
            }
        }
        
        public static string S_MI_4319 {
            get {
                return ResourceManager.GetString("S_MI_4319", resourceCulture);
            }
        }
        
        public static string S_MI_432 {
            get {
                return ResourceManager.GetString("S_MI_432", resourceCulture);
            }
        }
        
        public static string S_MI_4320 {
            get {
                return ResourceManager.GetString("S_MI_4320", resourceCulture);
            }
        }
        
        public static string S_MI_4321 {
            get {
                return ResourceManager.GetString("S_MI_4321", resourceCulture);
            }
        }
        
        public static string S_MI_4322 {
            get {
                return ResourceManager.GetString("S_MI_4322", resourceCulture);
            }
        }
        
        public static string S_MI_4323 {
            get {
                return ResourceManager.GetString("S_MI_4323", resourceCulture);
            }
        }
        
        public static string S_MI_4324 {
            get {
                return ResourceManager.GetString("S_MI_4324", resourceCulture);
            }
        }
        
        public static string S_MI_4325 {
            get {
                return ResourceManager.GetString("S_MI_4325", resourceCulture);
            }
        }
        
        public static string S_MI_4326 {
            get {
                return ResourceManager.GetString("S_MI_4326", resourceCulture);
            }
        }
        
        public static string S_MI_4327 {
            get {
                return ResourceManager.GetString("S_MI_4327", resourceCulture);
            }
        }
        
        public static string S_MI_433 {
            get {
                return ResourceManager.GetString("S_MI_433", resourceCulture);
            }
        }
        
        public static string S_MI_4330 {
            get {
                return ResourceManager.GetString("S_MI_4330", resourceCulture);
            }
        }
        
        public static string S_MI_4331 {
            get {
                return ResourceManager.GetString("S_MI_4331", resourceCulture);
            }
        }
        
        public static string S_MI_4332 {
            get {
                return ResourceManager.GetString("S_MI_4332", resourceCulture);
            }
        }
        
        public static string S_MI_4333 {
            get {
                return ResourceManager.GetString("S_MI_4333", resourceCulture);
            }
        }
        
        public static string S_MI_4334 {
            get {
                return ResourceManager.GetString("S_MI_4334", resourceCulture);
            }
        }
        
        public static string S_MI_4335 {
            get {
                return ResourceManager.GetString("S_MI_4335", resourceCulture);
            }
        }
        
        public static string S_MI_4336 {
            get {
                return ResourceManager.GetString("S_MI_4336", resourceCulture);
            }
        }
        
        public static string S_MI_4337 {
            get {
                return ResourceManager.GetString("S_MI_4337", resourceCulture);
            }
        }
        
        public static string S_MI_4338 {
            get {
                return ResourceManager.GetString("S_MI_4338", resourceCulture);
            }
        }
        
        public static string S_MI_4339 {
            get {
                return ResourceManager.GetString("S_MI_4339", resourceCulture);
            }
        }
        
        public static string S_MI_434 {
            get {
                return ResourceManager.GetString("S_MI_434", resourceCulture);
            }
        }
        
        public static string S_MI_4340 {
            get {
                return ResourceManager.GetString("S_MI_4340", resourceCulture);
            }
        }
        
        public static string S_MI_4341 {
            get {
                return ResourceManager.GetString("S_MI_4341", resourceCulture);
            }
        }
        
        public static string S_MI_4342 {
            get {
                return ResourceManager.GetString("S_MI_4342", resourceCulture);
            }
        }
        
        public static string S_MI_4343 {
            get {
                return ResourceManager.GetString("S_MI_4343", resourceCulture);
            }
        }
        
        public static string S_MI_4344 {
            get {
                return ResourceManager.GetString("S_MI_4344", resourceCulture);
            }
        }
        
        public static string S_MI_4345 {
            get {
                return ResourceManager.GetString("S_MI_4345", resourceCulture);
            }
        }
        
        public static string S_MI_435 {
            get {
                return ResourceManager.GetString("S_MI_435", resourceCulture);
            }
        }
        
        public static string S_MI_4350 {
            get {
                return ResourceManager.GetString("S_MI_4350", resourceCulture);
            }
        }
        
        public static string S_MI_4351 {
            get {
                return ResourceManager.GetString("S_MI_4351", resourceCulture);
            }
        }
        
        public static string S_MI_4353 {
            get {
                return ResourceManager.GetString("S_MI_4353", resourceCulture);
            }
        }
        
        public static string S_MI_4357 {
            get {
                return ResourceManager.GetString("S_MI_4357", resourceCulture);
            }
        }
        
        public static string S_MI_4358 {
            get {
                return ResourceManager.GetString("S_MI_4358", resourceCulture);
            }
        }
        
        public static string S_MI_4359 {
            get {
                return ResourceManager.GetString("S_MI_4359", resourceCulture);
            }
        }
        
        public static string S_MI_436 {
            get {
                return ResourceManager.GetString("S_MI_436", resourceCulture);
            }
        }
        
        public static string S_MI_4363 {
            get {
                return ResourceManager.GetString("S_MI_4363", resourceCulture);
            }
        }
        
        public static string S_MI_4364 {
            get {
                return ResourceManager.GetString("S_MI_4364", resourceCulture);
            }
        }
        
        public static string S_MI_4365 {
            get {
                return ResourceManager.GetString("S_MI_4365", resourceCulture);
            }
        }
        
        public static string S_MI_4366 {
            get {
                return ResourceManager.GetString("S_MI_4366", resourceCulture);
            }
        }
        
        public static string S_MI_4368 {
            get {
                return ResourceManager.GetString("S_MI_4368", resourceCulture);
            }
        }
        
        public static string S_MI_4369 {
            get {
                return ResourceManager.GetString("S_MI_4369", resourceCulture);
            }
        }
        
        public static string S_MI_437 {
            get {
                return ResourceManager.GetString("S_MI_437", resourceCulture);
            }
        }
        
        public static string S_MI_4370 {
            get {
                return ResourceManager.GetString("S_MI_4370", resourceCulture);
            }
        }
        
        public static string S_MI_4371 {
            get {
                return ResourceManager.GetString("S_MI_4371", resourceCulture);
            }
        }
        
        public static string S_MI_4372 {
            get {
                return ResourceManager.GetString("S_MI_4372", resourceCulture);
            }
        }
        
        public static string S_MI_4373 {
            get {
                return ResourceManager.GetString("S_MI_4373", resourceCulture);
            }
        }
        
        public static string S_MI_4374 {
            get {
                return ResourceManager.GetString("S_MI_4374", resourceCulture);
            }
        }
        
        public static string S_MI_4379 {
            get {
                return ResourceManager.GetString("S_MI_4379", resourceCulture);
            }
        }
        
        public static string S_MI_438 {
            get {
                return ResourceManager.GetString("S_MI_438", resourceCulture);
            }
        }
        
        public static string S_MI_4380 {
            get {
                return ResourceManager.GetString("S_MI_4380", resourceCulture);
            }
        }
        
        public static string S_MI_4382 {
            get {
                return ResourceManager.GetString("S_MI_4382", resourceCulture);
            }
        }
        
        public static string S_MI_4383 {
            get {
                return ResourceManager.GetString("S_MI_4383", resourceCulture);
            }
        }
        
        public static string S_MI_4385 {
            get {
                return ResourceManager.GetString("S_MI_4385", resourceCulture);
            }
        }
        
        public static string S_MI_4386 {
            get {
                return ResourceManager.GetString("S_MI_4386", resourceCulture);
            }
        }
        
        public static string S_MI_439 {
            get {
                return ResourceManager.GetString("S_MI_439", resourceCulture);
            }
        }
        
        public static string S_MI_440 {
            get {
                return ResourceManager.GetString("S_MI_440", resourceCulture);
            }
        }
        
        public static string S_MI_4400 {
            get {
                return ResourceManager.GetString("S_MI_4400", resourceCulture);
            }
        }
        
        public static string S_MI_4401 {
            get {
                return ResourceManager.GetString("S_MI_4401", resourceCulture);
            }
        }
        
        public static string S_MI_4402 {
            get {
                return ResourceManager.GetString("S_MI_4402", resourceCulture);
            }
        }
        
        public static string S_MI_4403 {
            get {
                return ResourceManager.GetString("S_MI_4403", resourceCulture);
            }
        }
        
        public static string S_MI_4404 {
            get {
                return ResourceManager.GetString("S_MI_4404", resourceCulture);
            }
        }
        
        public static string S_MI_4405 {
            get {
                return ResourceManager.GetString("S_MI_4405", resourceCulture);
            }
        }
        
        public static string S_MI_441 {
            get {
                return ResourceManager.GetString("S_MI_441", resourceCulture);
            }
        }
        
        public static string S_MI_4410 {
            get {
                return ResourceManager.GetString("S_MI_4410", resourceCulture);
            }
        }
        
        public static string S_MI_442 {
            get {
                return ResourceManager.GetString("S_MI_442", resourceCulture);
            }
        }
        
        public static string S_MI_443 {
            get {
                return ResourceManager.GetString("S_MI_443", resourceCulture);
            }
        }
        
        public static string S_MI_444 {
            get {
                return ResourceManager.GetString("S_MI_444", resourceCulture);
            }
        }
        
        public static string S_MI_445 {
            get {
                return ResourceManager.GetString("S_MI_445", resourceCulture);
            }
        }
        
        public static string S_MI_446 {
            get {
                return ResourceManager.GetString("S_MI_446", resourceCulture);
            }
        }
        
        public static string S_MI_447 {
            get {
                return ResourceManager.GetString("S_MI_447", resourceCulture);
            }
        }
        
        public static string S_MI_448 {
            get {
                return ResourceManager.GetString("S_MI_448", resourceCulture);
            }
        }
        
        public static string S_MI_449 {
            get {
                return ResourceManager.GetString("S_MI_449", resourceCulture);
            }
        }
        
        public static string S_MI_450 {
            get {
                return ResourceManager.GetString("S_MI_450", resourceCulture);
            }
        }
        
        public static string S_MI_4500 {
            get {
                return ResourceManager.GetString("S_MI_4500", resourceCulture);
            }
        }
        
        public static string S_MI_4502 {
            get {
                return ResourceManager.GetString("S_MI_4502", resourceCulture);
            }
        }
        
        public static string S_MI_4509 {
            get {
                return ResourceManager.GetString("S_MI_4509", resourceCulture);
            }
        }
        
        public static string S_MI_451 {
            get {
                return ResourceManager.GetString("S_MI_451", resourceCulture);
            }
        }
        
        public static string S_MI_4510 {
            get {
                return ResourceManager.GetString("S_MI_4510", resourceCulture);
            }
        }
        
        public static string S_MI_4511 {
            get {
                return ResourceManager.GetString("S_MI_4511", resourceCulture);
            }
        }
        
        public static string S_MI_4512 {
            get {
                return ResourceManager.GetString("S_MI_4512", resourceCulture);
            }
        }
        
        public static string S_MI_4513 {
            get {
                return ResourceManager.GetString("S_MI_4513", resourceCulture);
            }
        }
        
        public static string S_MI_4514 {
            get {
                return ResourceManager.GetString("S_MI_4514", resourceCulture);
            }
        }
        
        public static string S_MI_4515 {
            get {
                return ResourceManager.GetString("S_MI_4515", resourceCulture);
            }
        }
        
        public static string S_MI_4516 {
            get {
                return ResourceManager.GetString("S_MI_4516", resourceCulture);
            }
        }
        
        public static string S_MI_4517 {
            get {
                return ResourceManager.GetString("S_MI_4517", resourceCulture);
            }
        }
        
        public static string S_MI_4518 {
            get {
                return ResourceManager.GetString("S_MI_4518", resourceCulture);
            }
        }
        
        public static string S_MI_4519 {
            get {
                return ResourceManager.GetString("S_MI_4519", resourceCulture);
            }
        }
        
        public static string S_MI_452 {
            get {
                return ResourceManager.GetString("S_MI_452", resourceCulture);
            }
        }
        
        public static string S_MI_4520 {
            get {
                return ResourceManager.GetString("S_MI_4520", resourceCulture);
            }
        }
        
        public static string S_MI_4521 {
            get {
                return ResourceManager.GetString("S_MI_4521", resourceCulture);
            }
        }
        
        public static string S_MI_4522 {
            get {
                return ResourceManager.GetString("S_MI_4522", resourceCulture);
            }
        }
        
        public static string S_MI_4523 {
            get {
                return ResourceManager.GetString("S_MI_4523", resourceCulture);
            }
        }
        
        public static string S_MI_4524 {
            get {
                return ResourceManager.GetString("S_MI_4524", resourceCulture);
            }
        }
        
        public static string S_MI_4525 {
            get {
                return ResourceManager.GetString("S_MI_4525", resourceCulture);
            }
        }
        
        public static string S_MI_4526 {
            get {
                return ResourceManager.GetString("S_MI_4526", resourceCulture);
            }
        }
        
        public static string S_MI_4527 {
            get {
                return ResourceManager.GetString("S_MI_4527", resourceCulture);
            }
        }
        
        public static string S_MI_4528 {
            get {
                return ResourceManager.GetString("S_MI_4528", resourceCulture);
            }
        }
        
        public static string S_MI_4529 {
            get {
                return ResourceManager.GetString("S_MI_4529", resourceCulture);
            }
        }
        
        public static string S_MI_453 {
            get {
                return ResourceManager.GetString("S_MI_453", resourceCulture);
            }
        }
        
        public static string S_MI_4530 {
            get {
                return ResourceManager.GetString("S_MI_4530", resourceCulture);
            }
        }
        
        public static string S_MI_4531 {
            get {
                return ResourceManager.GetString("S_MI_4531", resourceCulture);
            }
        }
        
        public static string S_MI_4532 {
            get {
                return ResourceManager.GetString("S_MI_4532", resourceCulture);
            }
        }
        
        public static string S_MI_4533 {
            get {
                return ResourceManager.GetString("S_MI_4533", resourceCulture);
            }
        }
        
        public static string S_MI_4534 {
            get {
                return ResourceManager.GetString("S_MI_4534", resourceCulture);
            }
        }
        
        public static string S_MI_4535 {
            get {
                return ResourceManager.GetString("S_MI_4535", resourceCulture);
            }
        }
        
        public static string S_MI_4536 {
            get {
                return ResourceManager.GetString("S_MI_4536", resourceCulture);
            }
        }
        
        public static string S_MI_4537 {
            get {
                return ResourceManager.GetString("S_MI_4537", resourceCulture);
            }
        }
        
        public static string S_MI_4538 {
            get {
                return ResourceManager.GetString("S_MI_4538", resourceCulture);
            }
        }
        
        public static string S_MI_4539 {
            get {
                return ResourceManager.GetString("S_MI_4539", resourceCulture);
            }
        }
        
        public static string S_MI_454 {
            get {
                return ResourceManager.GetString("S_MI_454", resourceCulture);
            }
        }
        
        public static string S_MI_4540 {
            get {
                return ResourceManager.GetString("S_MI_4540", resourceCulture);
            }
        }
        
        public static string S_MI_455 {
            get {
                return ResourceManager.GetString("S_MI_455", resourceCulture);
            }
        }
        
        public static string S_MI_456 {
            get {
                return ResourceManager.GetString("S_MI_456", resourceCulture);
            }
        }
        
        public static string S_MI_457 {
            get {
                return ResourceManager.GetString("S_MI_457", resourceCulture);
            }
        }
        
        public static string S_MI_458 {
            get {
                return ResourceManager.GetString("S_MI_458", resourceCulture);
            }
        }
        
        public static string S_MI_459 {
            get {
                return ResourceManager.GetString("S_MI_459", resourceCulture);
            }
        }
        
        public static string S_MI_460 {
            get {
                return ResourceManager.GetString("S_MI_460", resourceCulture);
            }
        }
        
        public static string S_MI_4600 {
            get {
                return ResourceManager.GetString("S_MI_4600", resourceCulture);
            }
        }
        
        public static string S_MI_4601 {
            get {
                return ResourceManager.GetString("S_MI_4601", resourceCulture);
            }
        }
        
        public static string S_MI_4602 {
            get {
                return ResourceManager.GetString("S_MI_4602", resourceCulture);
            }
        }
        
        public static string S_MI_4603 {
            get {
                return ResourceManager.GetString("S_MI_4603", resourceCulture);
            }
        }
        
        public static string S_MI_4604 {
            get {
                return ResourceManager.GetString("S_MI_4604", resourceCulture);
            }
        }
        
        public static string S_MI_4605 {
            get {
                return ResourceManager.GetString("S_MI_4605", resourceCulture);
            }
        }
        
        public static string S_MI_4606 {
            get {
                return ResourceManager.GetString("S_MI_4606", resourceCulture);
            }
        }
        
        public static string S_MI_4607 {
            get {
                return ResourceManager.GetString("S_MI_4607", resourceCulture);
            }
        }
        
        public static string S_MI_461 {
            get {
                return ResourceManager.GetString("S_MI_461", resourceCulture);
            }
        }
        
        public static string S_MI_4610 {
            get {
                return ResourceManager.GetString("S_MI_4610", resourceCulture);
            }
        }
        
        public static string S_MI_4611 {
            get {
                return ResourceManager.GetString("S_MI_4611", resourceCulture);
            }
        }
        
        public static string S_MI_4612 {
            get {
                return ResourceManager.GetString("S_MI_4612", resourceCulture);
            }
        }
        
        public static string S_MI_4613 {
            get {
                return ResourceManager.GetString("S_MI_4613", resourceCulture);
            }
        }
        
        public static string S_MI_4617 {
            get {
                return ResourceManager.GetString("S_MI_4617", resourceCulture);
            }
        }
        
        public static string S_MI_4618 {
            get {
                return ResourceManager.GetString("S_MI_4618", resourceCulture);
            }
        }
        
        public static string S_MI_4619 {
            get {
                return ResourceManager.GetString("S_MI_4619", resourceCulture);
            }
        }
        
        public static string S_MI_462 {
            get {
                return ResourceManager.GetString("S_MI_462", resourceCulture);
            }
        }
        
        public static string S_MI_4620 {
            get {
                return ResourceManager.GetString("S_MI_4620", resourceCulture);
            }
        }
        
        public static string S_MI_4621 {
            get {
                return ResourceManager.GetString("S_MI_4621", resourceCulture);
            }
        }
        
        public static string S_MI_4622 {
            get {
                return ResourceManager.GetString("S_MI_4622", resourceCulture);
            }
        }
        
        public static string S_MI_4623 {
            get {
                return ResourceManager.GetString("S_MI_4623", resourceCulture);
            }
        }
        
        public static string S_MI_4624 {
            get {
                return ResourceManager.GetString("S_MI_4624", resourceCulture);
            }
        }
        
        public static string S_MI_4625 {
            get {
                return ResourceManager.GetString("S_MI_4625", resourceCulture);
            }
        }
        
        public static string S_MI_463 {
            get {
                return ResourceManager.GetString("S_MI_463", resourceCulture);
            }
        }
        
        public static string S_MI_464 {
            get {
                return ResourceManager.GetString("S_MI_464", resourceCulture);
            }
        }
        
        public static string S_MI_465 {
            get {
                return ResourceManager.GetString("S_MI_465", resourceCulture);
            }
        }
        
        public static string S_MI_466 {
            get {
                return ResourceManager.GetString("S_MI_466", resourceCulture);
            }
        }
        
        public static string S_MI_467 {
            get {
                return ResourceManager.GetString("S_MI_467", resourceCulture);
            }
        }
        
        public static string S_MI_468 {
            get {
                return ResourceManager.GetString("S_MI_468", resourceCulture);
            }
        }
        
        public static string S_MI_469 {
            get {
                return ResourceManager.GetString("S_MI_469", resourceCulture);
            }
        }
        
        public static string S_MI_470 {
            get {
                return ResourceManager.GetString("S_MI_470", resourceCulture);
            }
        }
        
        public static string S_MI_471 {
            get {
                return ResourceManager.GetString("S_MI_471", resourceCulture);
            }
        }
        
        public static string S_MI_472 {
            get {
                return ResourceManager.GetString("S_MI_472", resourceCulture);
            }
        }
        
        public static string S_MI_473 {
            get {
                return ResourceManager.GetString("S_MI_473", resourceCulture);
            }
        }
        
        public static string S_MI_474 {
            get {
                return ResourceManager.GetString("S_MI_474", resourceCulture);
            }
        }
        
        public static string S_MI_475 {
            get {
                return ResourceManager.GetString("S_MI_475", resourceCulture);
            }
        }
        
        public static string S_MI_476 {
            get {
                return ResourceManager.GetString("S_MI_476", resourceCulture);
            }
        }
        
        public static string S_MI_477 {
            get {
                return ResourceManager.GetString("S_MI_477", resourceCulture);
            }
        }
        
        public static string S_MI_478 {
            get {
                return ResourceManager.GetString("S_MI_478", resourceCulture);
            }
        }
        
        public static string S_MI_479 {
            get {
                return ResourceManager.GetString("S_MI_479", resourceCulture);
            }
        }
        
        public static string S_MI_480 {
            get {
                return ResourceManager.GetString("S_MI_480", resourceCulture);
            }
        }
        
        public static string S_MI_4800 {
            get {
                return ResourceManager.GetString("S_MI_4800", resourceCulture);
            }
        }
        
        public static string S_MI_4801 {
            get {
                return ResourceManager.GetString("S_MI_4801", resourceCulture);
            }
        }
        
        public static string S_MI_4802 {
            get {
                return ResourceManager.GetString("S_MI_4802", resourceCulture);
            }
        }

        public static string S_MI_481 {
            get {
                return ResourceManager.GetString("S_MI_481", resourceCulture);
            }
        }
        
        public static string S_MI_4811 {
            get {
                return ResourceManager.GetString("S_MI_4811", resourceCulture);
            }
        }
        
        public static string S_MI_4812 {
            get {
                return ResourceManager.GetString("S_MI_4812", resourceCulture);
            }
        }
        
        public static string S_MI_4813 {
            get {
                return ResourceManager.GetString("S_MI_4813", resourceCulture);
            }
        }
    }
}
